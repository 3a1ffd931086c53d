extern alias treasuremap;
extern alias propmodule;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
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
        private static TafReq WaitForQuery(List<TafReq> reqs)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < 5000)
            {
                lock (reqs)
                {
                    var q = reqs.FirstOrDefault(r => r.Pack.FuncName == "queryTreasure");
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
            var reqs = new List<TafReq>();
            var old = NetImpl.Impl.TafReqAction;
            NetImpl.Impl.TafReqAction = r => { lock (reqs) reqs.Add(r); };
            try
            {
                TreasureMapImpl.DoStarting(51, 52, 53, true);

                TafReq query = WaitForQuery(reqs);
                Assert.NotNull(query);
                Assert.Equal("liveui", query.Pack.ServantName);
                var req = WupHelper.PacketToReq<QueryTreasureInfoReq>(query.Pack);
                // The channel goes into lSid and the sub-channel into lSubSid.
                Assert.Equal((52L, 53L, 51L, 1), (req.lSid, req.lSubSid, req.lPid, req.iFromType));

                var vm = TreasureMapViewModel.Instance();
                vm.showTreasureMap = true;
                var pack = new UniPacket();
                pack.Put("tRsp", new QueryTreasureInfoRsp { iRetCode = 3, iStatus = 1 });
                query.act(pack);
                Assert.False(vm.showTreasureMap);
            }
            finally
            {
                NetImpl.Impl.TafReqAction = old;
            }
        }
    }
}
