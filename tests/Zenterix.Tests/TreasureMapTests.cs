extern alias treasuremap;
extern alias propmodule;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using TreasureMapImpl = treasuremap::Zenterix.WatchFrame.TreasureMap.Impl;
using TreasureMapViewModel = treasuremap::Zenterix.WatchFrame.TreasureMap.ViewModel.TreasureMapViewModel;
using QueryTreasureInfoReq = propmodule::ZENTERIX.QueryTreasureInfoReq;
using QueryTreasureInfoRsp = propmodule::ZENTERIX.QueryTreasureInfoRsp;

namespace Zenterix.Tests
{
    // The treasure map pane (081): the chest query its Impl starts on entering a room. The push notice,
    // the answers that succeed and the claim go through the WPF dispatcher and are not reached here.
    public class TreasureMapTests
    {
        private static UniPacket WaitForQuery(List<UniPacket> reqs)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 5000)
            {
                lock (reqs)
                {
                    var q = reqs.FirstOrDefault(r => r.FuncName == "queryTreasure");
                    if (q != null)
                        return q;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        [Fact]
        public void EnteringARoomQueriesItsChestAndAFailedAnswerHidesThePanel()
        {
            using var net = new ProgramNet();
            TreasureMapImpl.DoStarting(51, 52, 53, true);

            UniPacket query = WaitForQuery(net.Packs);
            Assert.NotNull(query);
            Assert.Equal("liveui", query.ServantName);
            var req = WupHelper.PacketToReq<QueryTreasureInfoReq>(query);
            // The channel goes into lSid and the sub-channel into lSubSid.
            Assert.Equal((52L, 53L, 51L, 1), (req.lSid, req.lSubSid, req.lPid, req.iFromType));

            var vm = TreasureMapViewModel.Instance();
            vm.showTreasureMap = true;
            var pack = new UniPacket();
            pack.Put("tRsp", new QueryTreasureInfoRsp { iRetCode = 3, iStatus = 1 });
            net.Answer(query, pack);
            Assert.False(vm.showTreasureMap);
        }
    }
}
