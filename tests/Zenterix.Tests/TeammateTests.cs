extern alias audiomodule;
extern alias teammate;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Wup;
using Xunit;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdReport;
using ZENTERIX;
using AudioInterface = audiomodule::Zenterix.AudioModule.Interface.AudioInterface;
using LineItem = teammate::Zenterix.Teammate.ViewModel.LineItem;
using ReportImpl = teammate::Zenterix.Teammate.ViewModel.ReportImpl;
using StreamFunc = teammate::Zenterix.Teammate.ViewModel.StreamFunc;
using StreamItem = teammate::Zenterix.Teammate.ViewModel.StreamItem;

namespace Zenterix.Tests
{
    // The team room (046): its click reports, the movie's stream line and the push-to-talk call of
    // 154's AudioInterface. The seat rules live in TeammateViewModel, whose Visibility fields keep
    // its type from loading without WPF, so they are not reached here.
    public class TeammateTests
    {
        [Fact]
        public void ClicksAreReportedOnlyWhileTheHallIsOpen()
        {
            var got = new List<string>();
            using (var end = new ManualResetEventSlim())
            {
                Action<object> h = o =>
                {
                    var e = o as ClickEvent;
                    if (e == null || !e.sEventKey.StartsWith("Teammate/"))
                    {
                        return;
                    }
                    if (e.sEventKey == "Teammate/End")
                    {
                        end.Set();
                        return;
                    }
                    lock (got) got.Add(e.sEventKey + "|" + e.sEventDes);
                };
                CommImpl.Impl.Register(typeof(ClickEvent), h);
                try
                {
                    var report = new ReportImpl();
                    report.ReportClickEvent("Teammate/Before", "");
                    report.Start(4601);
                    report.ReportClickEvent("Teammate/Search", "d");
                    report.Stop();
                    report.ReportClickEvent("Teammate/After", "");
                    CommImpl.Impl.PostMessage(new ClickEvent { sEventKey = "Teammate/End" });
                    Assert.True(end.Wait(5000));
                    Thread.Sleep(100);
                }
                finally
                {
                    CommImpl.Impl.Unregister(typeof(ClickEvent), h);
                }
            }
            Assert.Equal(new[] { "Teammate/Search|d" }, got);
        }

        [Fact]
        public void TheRoomsMoviePlaysTheDefaultBitRateOnTheLineOfHighestPriority()
        {
            var notice = new BeginLiveNotice
            {
                iPCDefaultBitRate = 2000,
                vStreamInfo = new List<StreamInfo>
                {
                    new StreamInfo { sCdnType = "AL", iLineIndex = 1, iPCPriorityRate = 10, iIsHEVCSupport = 1 },
                    new StreamInfo { sCdnType = "OLD_YY", iLineIndex = 2, iPCPriorityRate = 90 },
                    new StreamInfo { sCdnType = "TX", iLineIndex = 3, iPCPriorityRate = 50 },
                    new StreamInfo { sCdnType = "WS", iLineIndex = 4, iPCPriorityRate = -1 },
                },
                vMultiStreamInfo = new List<MultiStreamInfo>
                {
                    new MultiStreamInfo { iBitRate = 0, iHEVCBitRate = 500 },
                    new MultiStreamInfo { iBitRate = 2000, iHEVCBitRate = 2000 },
                },
            };
            StreamItem playing = null;
            var lines = new ObservableCollection<LineItem>();
            StreamFunc.StreamLineHandle(notice, ref playing, ref lines, 0, false);

            Assert.Equal(new[] { "AL", "TX" }, lines.Select(l => l.sCdnType));
            Assert.Equal(("TX", 2000), (playing.StreamInfo.sCdnType, playing.MultiStreamInfo.iBitRate));
            Assert.All(notice.vMultiStreamInfo, m => Assert.Equal(-1, m.iHEVCBitRate));
        }

        [Fact]
        public void PushToTalkIsSentToTheRoomsAudioModuleWithItsKey()
        {
            var got = new List<Client2ModuleSDK>();
            using (var seen = new ManualResetEventSlim())
            {
                Action<object> h = o =>
                {
                    var m = o as Client2ModuleSDK;
                    if (m != null && m.iType == ModuleType.Taf)
                    {
                        lock (got) got.Add(m);
                        seen.Set();
                    }
                };
                CommImpl.Impl.Register(typeof(Client2ModuleSDK), h);
                try
                {
                    AudioInterface.setSpeakMode(1, RalsaVel.KeyBoardKeys.KEY_V, ModuleType.Taf);
                    Assert.True(seen.Wait(5000));
                }
                finally
                {
                    CommImpl.Impl.Unregister(typeof(Client2ModuleSDK), h);
                }
            }
            var msg = got.Single();
            var mode = WupHelper.ByteToResp<RalsaVel.AudioSpeekMode>(msg.vData.ToArray());
            Assert.Equal((10L, 1, 0x56), (msg.lUri, mode.iMode, mode.vKey));
        }
    }
}
