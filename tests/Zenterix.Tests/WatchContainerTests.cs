extern alias watchcontainer;

using System;
using System.Linq;
using System.Threading;
using MsgBus;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using ZENTERIX;
using RecommendImpl = watchcontainer::Zenterix.RecommendLives.RecommendImpl;
using NetServerFunc = watchcontainer::Zenterix.WatchContainer.NetServerFunc;
using WatchVM = watchcontainer::Zenterix.WatchContainer.ViewModel.WatchVM;
using RankVM = watchcontainer::Zenterix.WatchContainer.ViewModel.RankVM;

namespace Zenterix.Tests
{
    /// <summary>
    /// The newer room layout's container (177, Zenterix.WatchContainer): the room pushes its
    /// NetServerFunc routes to WatchVM, and the recommended lives of an off-air room. WatchVM's start
    /// of the panes on LcUpdateRoom stops at the first pane (168's VideoImpl), which needs WPF, as do
    /// the views.
    /// </summary>
    public class WatchContainerTests
    {
        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        [Fact]
        public void EndOfLivePushReentersThePresentersRoomUntilUnregistered()
        {
            var switches = new System.Collections.Generic.List<global::MsgBus.LocalComm.SwitchRoom>();
            Action<LocalCommDefine, object> onSwitch = (uri, obj) =>
            {
                var sw = obj as global::MsgBus.LocalComm.SwitchRoom;
                // Only this test's presenter, or the probe (null).
                if (sw == null || sw.lPid == 81)
                    lock (switches) switches.Add(sw);
            };
            LocalCommImpl.Instance().Register(LocalCommDefine.kSwitchRoom, onSwitch);
            try
            {
                NetServerFunc.Instance().InitPush();
                // Registering twice keeps one handler, so one push gives one switch.
                NetServerFunc.Instance().RegisterByUri(WatchVM.GetRegisterList());
                NetServerFunc.Instance().RegisterByUri(WatchVM.GetRegisterList());
                var data = WupHelper.RespToBytes(new EndLiveNotice { lPresenterUid = 81 }).ToList();

                // The switch handler is put in place on another thread: wait until it hears.
                for (int i = 0; i < 50 && switches.Count == 0; i++)
                {
                    LocalCommImpl.Instance().SendMessage(LocalCommDefine.kSwitchRoom, null);
                    Thread.Sleep(50);
                }
                lock (switches) switches.Clear();

                NetImpl.Impl.DoDataPush2(8001, data, 0);
                for (int i = 0; i < 50 && switches.Count == 0; i++)
                    Thread.Sleep(100);
                Thread.Sleep(300);
                lock (switches)
                {
                    var sw = Assert.Single(switches);
                    Assert.Equal((81L, 0L, 0L, ""), (sw.lPid, sw.lTid, sw.lSid, sw.sPassword));
                    switches.Clear();
                }

                NetServerFunc.Instance().UnRegisterByUri(WatchVM.GetRegisterList());
                NetImpl.Impl.DoDataPush2(8001, data, 0);
                Thread.Sleep(500);
                lock (switches)
                    Assert.Empty(switches);
            }
            finally
            {
                NetServerFunc.Instance().UnRegisterByUri(WatchVM.GetRegisterList());
                LocalCommImpl.Instance().UnRegister(LocalCommDefine.kSwitchRoom, onSwitch);
            }
        }

        [Fact]
        public void AnOffAirRoomWithoutReplayAsksTheRecommendedLives()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            // A replay plays instead: nothing is asked.
            RecommendImpl.Dostart(91, false, true);
            lock (reqs) Assert.DoesNotContain(reqs, r => r.FuncName == "getPcRecListByGame");

            RecommendImpl.Dostart(91, false, false);
            lock (reqs)
            {
                var req = Assert.Single(reqs, r => r.FuncName == "getPcRecListByGame");
                Assert.Equal("mobileui", req.ServantName);
            }
        }

        [Fact]
        public void AVipRowThatAShorterListHidShowsAgainWhenItsUserComesBack()
        {
            using var net = new ProgramNet();
            var rank = RankVM.Instance();
            rank.eRankKind = RankVM.RankKind.Rank_Vip;
            void Vip(params VipBarItem[] items)
            {
                rank.DoReqInfo(31, 32, 33);
                UniPacket req;
                lock (net.Packs) req = net.Packs.Last(r => r.FuncName == "getVipBarList");
                net.Answer(req, Answer(new VipBarListRsp { iTotal = items.Length, vVipBarItem = items.ToList() }));
            }
            var first = new VipBarItem { lUid = 11 };
            var second = new VipBarItem { lUid = 12 };

            Vip(first, second);
            Vip(first);
            Assert.Equal(0, rank.vVipItems[1].iHasItem);
            Vip(new VipBarItem { lUid = 11, iUserLevel = 9 }, second);
            Assert.Equal((12L, 1), (rank.vVipItems[1].lUid, rank.vVipItems[1].iHasItem));
            Assert.Equal(9, rank.vVipItems[0].iUserLevel);
        }

        [Fact]
        public void AWeekPushRefreshesTheScoreAndLevelOfAUserWhoKeepsTheirRankAndShowsAHiddenRowAgain()
        {
            using var net = new ProgramNet();
            var rank = RankVM.Instance();
            rank.eRankKind = RankVM.RankKind.Rank_Week;
            void Reply(params WeekRankItem[] items)
            {
                rank.DoReqInfo(41, 42, 43);
                UniPacket req;
                lock (net.Packs) req = net.Packs.Last(r => r.FuncName == "getWeekRankList");
                net.Answer(req, Answer(new WeekRankListRsp { vWeekRankItem = items.ToList() }));
            }

            Reply(new WeekRankItem { lUid = 21, lScore = 100, iUserLevel = 5 }, new WeekRankItem { lUid = 22, lScore = 50 });
            Reply(new WeekRankItem { lUid = 21, lScore = 100, iUserLevel = 5 });
            Assert.Equal(0, rank.vWeekItems[1].iHasItem);

            var push = new WeekRankListRsp
            {
                vWeekRankItem = new System.Collections.Generic.List<WeekRankItem>
                {
                    new WeekRankItem { lUid = 21, lScore = 300, iUserLevel = 6 },
                    new WeekRankItem { lUid = 22, lScore = 50 },
                },
            };
            rank.GetRegisterList()[6220L](6220L, WupHelper.RespToBytes(push).ToList());
            Assert.Equal((300L, 6, 1), (rank.vWeekItems[0].lScore, rank.vWeekItems[0].iUserLevel, rank.vWeekItems[1].iHasItem));
        }
    }
}
