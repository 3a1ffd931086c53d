extern alias classpage;
extern alias homepage;
extern alias searchpage;
extern alias subscribe;
extern alias history;

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdPage.ViewType;
using ClassViewModel = classpage::Zenterix.ClassContainer.ViewModel.ClassViewModel;
using GameFixInfo = homepage::ZENTERIX.GameFixInfo;
using GetAllCategoryGameRsp = homepage::ZENTERIX.GetAllCategoryGameRsp;
using AllGameMd5Info = homepage::ZENTERIX.AllGameMd5Info;
using MapGameFixInfo = homepage::ZENTERIX.MapGameFixInfo;
using SearchViewModel = searchpage::Zenterix.ViewFrame.SearchPage.ViewModel.SearchViewModel;
using SubscribeViewModel = subscribe::Zenterix.Subscribe.ViewModel.SubscribeViewModel;
using history::Zenterix.HistoryRecord.TafLocal;
using XmlFunc = history::Zenterix.HistoryRecord.ViewModel.XmlFunc;
using Record = history::Zenterix.HistoryRecord.TafLocal.Record;

namespace Zenterix.Tests
{
    // The pages 076's ViewPage loads from Local: their requests and answers, without their views.
    public class ViewFramePagesTests
    {
        private static UniPacket Answer<T>(T rsp)
        {
            var pack = new UniPacket();
            pack.Put("", 0);
            pack.Put("tRsp", rsp);
            return pack;
        }

        [Fact]
        public void ClassPageAsksAllCategoriesAndListsTheAnsweredGames()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = new ClassViewModel();
            vm.UpdateClassList();
            UniPacket req;
            lock (reqs) req = reqs.Single(r => r.FuncName == "getAllCategoryGame");
            Assert.Equal("liveui", req.ServantName);

            var rsp = new GetAllCategoryGameRsp
            {
                tAllGameMd5Info = new AllGameMd5Info
                {
                    tMapGameFixInfo = new MapGameFixInfo
                    {
                        mGameFixInfo = new Dictionary<int, GameFixInfo> { { 1, new GameFixInfo { iGameId = 1, sGameFullName = "英雄联盟" } } }
                    }
                }
            };
            net.Answer(req, Answer(rsp));
            Assert.Equal("英雄联盟", vm.vCurGameFixInfo.Single().sGameFullName);
        }

        [Fact]
        public void ClassPageClickOnAGameOpensItsLives()
        {
            var got = new ManualResetEventSlim();
            GoLives sent = null;
            Action<object> onGo = o => { sent = o as GoLives; got.Set(); };
            CommImpl.Impl.Register(typeof(GoLives), onGo);
            try
            {
                new ClassViewModel().ClassCtrlCommand.Execute(new GameFixInfo { iGameId = 7, sGameFullName = "Dota2" });
                Assert.True(got.Wait(5000));
                Assert.Equal((7, "Dota2"), (sent.iGameId, sent.GameName));
            }
            finally
            {
                CommImpl.Impl.Unregister(typeof(GoLives), onGo);
            }
        }
    
        [Fact]
        public void SearchPageSearchesTheKeyOfGoSearchAndShowsMoreLivesOnDemand()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            var vm = new SearchViewModel();
            var reset = new ManualResetEventSlim();
            vm.ResetTabAction = () => reset.Set();
            CommImpl.Impl.PostMessage(new GoSearch { sSearchKey = "dota" });

            UniPacket req = null;
            for (int i = 0; i < 250 && req == null; i++)
            {
                Thread.Sleep(20);
                lock (reqs) req = reqs.FirstOrDefault(r => r.FuncName == "getResultByKeyWord");
            }
            Assert.NotNull(req);
            Assert.Equal("dota", WupHelper.PacketToReq<ZENTERIX.GetResultByKeyWordReq>(req).sKeyWord);

            var rsp = new ZENTERIX.GetResultByKeyWordRsp { vSubChannelInfo = Enumerable.Range(0, 30).Select(n => new ZENTERIX.LiveChannelInfo { lSid = n }).ToList() };
            net.Answer(req, Answer(rsp));
            Assert.True(reset.Wait(5000));
            Assert.Equal(24, vm.vSubChannelInfo.Count);
            vm.IncreaseLiveData();
            Assert.Equal(30, vm.vSubChannelInfo.Count);

            vm.SearchPresenterList(2);
            UniPacket page;
            lock (reqs) page = reqs.Single(r => r.FuncName == "getPresenterPageInfo");
            var pageReq = WupHelper.PacketToReq<ZENTERIX.GetPresenterPageInfoReq>(page);
            Assert.Equal((2, "dota"), (pageReq.iPageNum, pageReq.sCacheId));
        }
    
        [Fact]
        public void SubscribePageAsksTheFollowListAndCountsTheLiving()
        {
            using var net = new ProgramNet();
            var reqs = net.Packs;
            bool logined = global::MsgBus.CenterInfo.Instance().bLogined;
            try
            {
                global::MsgBus.CenterInfo.Instance().bLogined = true;
                var vm = SubscribeViewModel.Instance();
                vm.UpdateSubscribe2();
                UniPacket req;
                lock (reqs) req = reqs.Last(r => r.FuncName == "getSubscribeToUserList");
                Assert.Equal("huyauserui", req.ServantName);

                var living = new ZENTERIX.SubscriberStat { bLiving = true, tLive = new ZENTERIX.GameLiveInfo { sNick = "a" } };
                var rsp = new ZENTERIX.SubscribeToUserListRsp { vSubscribers = new List<ZENTERIX.SubscriberStat> { living } };
                net.Answer(req, Answer(rsp));
                Assert.True(vm.bHasSubscribe);
                Assert.Equal("我订阅的有1个主播正在直播", vm.sLivingTip);
            }
            finally
            {
                global::MsgBus.CenterInfo.Instance().bLogined = logined;
            }
        }
    
        [Fact]
        public void HistoryRecordsAreKeptInTheirFileAndReadBack()
        {
            string old = XmlFunc.sXmlUri;
            XmlFunc.sXmlUri = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "LocalHistoryRecord.xml");
            try
            {
                var day = new DayRecord { sDate = "d", vRecords = new ObservableCollection<RecordItem> { new RecordItem { lPid = 5, sPresenter = "p", sLiveDesc = "", sGameName = "", sAvatarUri = "" } } };
                var record = new Record { vUserRecords = new Dictionary<long, UserRecord> { { 9, new UserRecord { lUid = 9, vDayRecords = new ObservableCollection<DayRecord> { day } } } } };
                XmlFunc.WriteRecord(record);

                Record read = null;
                XmlFunc.InitRecord(ref read);
                Assert.Equal(5, read.vUserRecords[9].vDayRecords.Single().vRecords.Single().lPid);
            }
            finally
            {
                XmlFunc.sXmlUri = old;
            }
        }
    }
}
