extern alias jiaoyouroom;
extern alias jiaoyou;
extern alias mediamodule;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Wup;
using Xunit;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.MessageBus.CmdNet;
using NetServerFunc = jiaoyouroom::Zenterix.JiaoYouRoom.NetServerFunc;
using PlayVideoFun = jiaoyou::Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun;
using LiveMeetingSyncNotice = jiaoyou::ZENTERIX.LiveMeetingSyncNotice;
using MeetingSeat = jiaoyou::ZENTERIX.MeetingSeat;
using MeetingStat = jiaoyou::ZENTERIX.MeetingStat;
using MediaInterface = mediamodule::Zenterix.Jiaoyou.MediaModule.Interface.MediaInterface;
using MediaModuleImpl = mediamodule::Zenterix.Jiaoyou.MediaModule.Impl;
using CmdAudio = Zenterix.MessageBus.CmdAudio;

namespace Zenterix.Tests
{
    /// <summary>
    /// The companion room view (161, Zenterix.JiaoYouRoom): its push table, which the panes'
    /// register lists go into and which hands each push to their handlers; the viewer module it loads
    /// by file (159's Zenterix.JiaoYouRoom.JiaoYouImpl) and the stream line a meeting notice gives.
    /// The view models, the seat model (MeetingSeatInfo) and the views need WPF (they hold Thickness fields).
    /// </summary>
    public class JiaoYouRoomTests
    {
        // The handler InitPush hands to NetImpl.SetArgsPush.
        private static void Push(long lUri, List<byte> vData)
        {
            typeof(NetServerFunc).GetMethod("OnEventArgsPush", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(NetServerFunc.Instance(), new object[] { null, new PushArgs { lUri = lUri, vData = vData } });
        }

        [Fact]
        public void AHandlerRegisteredTwiceGetsEachPushOnce()
        {
            var got = new List<long>();
            Action<long, List<byte>> handler = (uri, data) => got.Add(uri);
            var list = new Dictionary<long, Action<long, List<byte>>> { { 916101, handler } };
            NetServerFunc.Instance().RegisterByUri(list);
            NetServerFunc.Instance().RegisterByUri(list);

            Push(916101, new List<byte> { 1 });
            Push(916102, new List<byte> { 1 });

            Assert.Equal(new List<long> { 916101 }, got);
            NetServerFunc.Instance().UnRegisterByUri(list);
        }

        [Fact]
        public void UnregisteringRemovesOnlyThatHandler()
        {
            int first = 0, second = 0;
            Action<long, List<byte>> a = (uri, data) => first++;
            Action<long, List<byte>> b = (uri, data) => second++;
            NetServerFunc.Instance().RegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, a } });
            NetServerFunc.Instance().RegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, b } });

            NetServerFunc.Instance().UnRegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, a } });
            Push(916103, new List<byte>());

            Assert.Equal(0, first);
            Assert.Equal(1, second);
            NetServerFunc.Instance().UnRegisterByUri(new Dictionary<long, Action<long, List<byte>>> { { 916103, b } });
            Push(916103, new List<byte>());
            Assert.Equal(1, second);
        }

        [Fact]
        public void PushesWithoutIdOrDataAreDropped()
        {
            int calls = 0;
            var list = new Dictionary<long, Action<long, List<byte>>>
            {
                { 0, (uri, data) => calls++ },
                { 916104, (uri, data) => calls++ }
            };
            NetServerFunc.Instance().RegisterByUri(list);

            Push(0, new List<byte> { 1 });
            Push(916104, null);

            Assert.Equal(0, calls);
            NetServerFunc.Instance().UnRegisterByUri(list);
        }

        [Fact]
        public void TheViewerModuleGivesTheRoomsPushUrisAndAMissingModuleNothing()
        {
            // The module is where the client keeps it, under Local beside the program.
            string sLocal = Path.Combine(Environment.CurrentDirectory, "Local");
            Directory.CreateDirectory(sLocal);
            File.Copy(typeof(PlayVideoFun).Assembly.Location, Path.Combine(sLocal, "Zenterix.JiaoYou.dll"), true);
            var manager = ModuleManager.instance();

            Assert.Null(manager.GetMethodInfo(ModuleManager.ModuleType.MT_LoveSong, "createAccompanyOrderCtrl"));
            Assert.NotNull(manager.GetMethodInfo(ModuleManager.ModuleType.MT_JiaoYouViewerModule, "CreateView"));
            var uris = manager.GetRegisterList(ModuleManager.ModuleType.MT_JiaoYouViewerModule, true).Keys.OrderBy(uri => uri);
            Assert.Equal(new long[] { 3104, 6512, 6630, 7709, 8000, 8001, 8004, 8006, 1000104, 1000108, 1025601, 1025604, 1025605,
                1060001, 1060003, 1060005, 1090000, 1090009 }.OrderBy(uri => uri), uris);
        }

        // A meeting notice as the push carries it (Jce bytes), read back as the room reads it.
        private static LiveMeetingSyncNotice Notice(Dictionary<string, string> context, params long[] seatUids)
        {
            var notice = new LiveMeetingSyncNotice
            {
                tStat = new MeetingStat { mpContext = context },
                vSeats = seatUids.Select(uid => new MeetingSeat { lUid = uid }).ToList()
            };
            return WupHelper.ByteToResp<LiveMeetingSyncNotice>(WupHelper.RespToBytes(notice));
        }

        [Fact]
        public void AMeetingNoticeChoosesTheStreamLineAndASeatedUserPlaysTheSourceLine()
        {
            long me = global::MsgBus.CenterInfo.Instance().UserId(false).lUid;
            if (me == 0)
            {
                me = global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid;
            }
            var cdn = new Dictionary<string, string> { { "use_cdn_on_enter", "1" } };

            Assert.Equal("LINE_4", PlayVideoFun.checkPlayLineType(Notice(new Dictionary<string, string>(), me + 1)).ToString());
            Assert.Equal("LINE_CDN", PlayVideoFun.checkPlayLineType(Notice(cdn, me + 1)).ToString());
            Assert.Equal("LINE_TAF_CDN", PlayVideoFun.checkPlayLineType(Notice(new Dictionary<string, string> { { "use_cdn_all", "0" } })).ToString());
            Assert.Equal("LINE_4", PlayVideoFun.checkPlayLineType(Notice(cdn, me + 1, me)).ToString());
        }

        // The media module's timed marks (QuotaValueReport.TickTimeReport, as start_process sends them): a Begin
        // that no End follows reports its timeout, in milliseconds, once the timeout has passed.
        [Fact]
        public void ATimedMarkWithoutEndReportsItsTimeoutInMilliseconds()
        {
            using var net = new ProgramNet();
            new mediamodule::Zenterix.Jiaoyou.MediaModule.ReportItem("mark_without_end", 1, iType: mediamodule::Zenterix.Jiaoyou.MediaModule.TickTimeType.Begin);

            ZENTERIX.Field field = null;
            for (int i = 0; i < 100 && field == null; i++)
            {
                Thread.Sleep(50);
                lock (net.Packs)
                    field = net.Packs.Where(p => p.FuncName == "reportDetailV2")
                        .SelectMany(p => WupHelper.PacketToReq<ZENTERIX.MetricDetailSet>(p).vMetricDetail[0].vFiled)
                        .FirstOrDefault(f => f.sName == "mark_without_end");
            }
            Assert.Equal(1000, field?.fValue);
        }

        [Fact]
        public void TheModuleGenerationsVolumeReachesTheMediaModuleAsABusCommand()
        {
            // JiaoYouImpl loads the media module and calls its Impl.CreateInstance, which makes the manager.
            MediaModuleImpl.CreateInstance();
            CmdAudio.Client2ModuleSDK seen = null;
            var done = new ManualResetEventSlim();
            Action<object> onCommand = o =>
            {
                if (o is CmdAudio.Client2ModuleSDK cmd && cmd.lUri == 4)
                {
                    seen = cmd;
                    done.Set();
                }
            };
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(CmdAudio.Client2ModuleSDK), onCommand);
            try
            {
                MediaInterface.setVolume(35, Zenterix.MsgBus.JiaoyouMedia.ModuleType.ModuleType_Jiaoyou);

                Assert.True(done.Wait(5000));
                Assert.Equal(CmdAudio.ModuleType.JiaoYou, seen.iType);
                Assert.Equal(35, WupHelper.ByteToResp<RalsaVel.VideoUpdateVolumeEvent>(seen.vData.ToArray()).iVolume);
            }
            finally
            {
                Zenterix.MessageBus.CommImpl.Impl.Unregister(typeof(CmdAudio.Client2ModuleSDK), onCommand);
            }
        }

        [Fact]
        public void ThePresentersEndMeetingIsSentToTheServer()
        {
            var bus = Zenterix.MessageBus.NetImpl.Impl;
            var old = bus.TafReqAction;
            var sent = new List<string>();
            bus.TafReqAction = req => sent.Add(req.Pack.FuncName);
            try
            {
                jiaoyou::Zenterix.JiaoYou.ViewModel.AnchorVM.Instance().EndMeeting();
                jiaoyou::Zenterix.JiaoYouRoom.ViewModel.AnchorVM.Instance().EndMeeting();
            }
            finally
            {
                bus.TafReqAction = old;
            }
            Assert.Equal(2, sent.Count(f => f == "endMeeting"));
        }
    }
}
