using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace BelvaTra.Report
{
    /// <summary>
    /// Steps from a click to the first video frame, as metrics. The first step of an entry gets
    /// a new context, which the caller passes on to the later steps; each step reports the
    /// milliseconds since the entry began.
    /// </summary>
    public static class EntryRoomQuality
    {
        /// <summary>The step names of all generations of callers.</summary>
        public enum EntryRoomToViewVideoStep
        {
            BEGIN,
            BeginToEntry,
            CICK_BREADCRUMB_NAVIGATION_BUTTON,
            CallEntryViewLive,
            ClickItem,
            ClickLiveCover,
            EM_SUBSCLIE_CLICK,
            Enter,
            Entry,
            FromStart,
            GetLivingFail,
            GetLivingInfoAfterNet,
            GetLivingIsLiving0,
            GetLivingReq,
            HandelGetLiving,
            INSTEP_SEARCHPAGE_TO_LIVEROOM,
            INTENT_TO_ENTRY_CLICK,
            LoadPage,
            MatchVodPageModule,
            PIPE_CONNECTED,
            PLAY,
            PageView,
            QSApp_RoomView_Start,
            RECV_FIRST_FRAME,
            RTVV_Click,
            RequestCdnTokenBack,
            RequestCdnTokenFail,
            ResetEntryDo,
            START_PLAYER,
            STOP_STREAM,
            Start,
            StartToShowRoom,
            StepSubmit,
            Step_VideoRequest,
            VideoReqCdnAddress,
            VisitClickCard,
            cStepInvalidUIArg,
            kHandleVideoStartInfo,
            kHome,
            kUserClickSomeModleToLeaveCurrentChannel,
            reason_im_click_normal,
            打开频道主页第10段_视频拉流逻辑开始,
            打开频道主页第11段_首个视频渲染帧回调,
            打开频道主页第12段_StopStreamDirect,
            打开频道主页第7段_调用播放器exe_buildstartwin,
            打开频道主页第8段_调用播放器exe完成_开启监听管道,
            点击进入直播间
        }

        private const string DefaultMetricName = "pc.hypcexe.kiwi.entryroom.qs2";
        private static readonly TimeSpan ContextLifetime = TimeSpan.FromMinutes(10);
        private static readonly ConcurrentDictionary<string, long> _starts = new ConcurrentDictionary<string, long>();

        /// <summary>Version of the home page module, sent with every step.</summary>
        public static string sHomePageModuleVersion { get; set; } = "";

        public static string RoomViewVideoQuality(EntryRoomToViewVideoStep step, long lPid, string sContext, string sDesc, long iCode = 0, string sMetricName = DefaultMetricName)
        {
            return Report("room", step, lPid, sContext, sDesc, iCode, sMetricName);
        }

        public static string HomepageViewVideoQuality(EntryRoomToViewVideoStep step, long lPid, string sContext, string sDesc = "", long iCode = 0, string sMetricName = DefaultMetricName)
        {
            return Report("homepage", step, lPid, sContext, sDesc, iCode, sMetricName);
        }

        private static string Report(string sSource, EntryRoomToViewVideoStep step, long lPid, string sContext, string sDesc, long iCode, string sMetricName)
        {
            long now = Environment.TickCount64;
            if (string.IsNullOrEmpty(sContext))
            {
                sContext = Guid.NewGuid().ToString("N");
                foreach (var old in _starts.Where(kv => now - kv.Value > ContextLifetime.TotalMilliseconds).ToList())
                    _starts.TryRemove(old.Key, out _);
            }
            long start = _starts.GetOrAdd(sContext, now);
            var dims = new List<Tuple<string, string>>
            {
                Tuple.Create("source", sSource),
                Tuple.Create("step", step.ToString()),
                Tuple.Create("pid", lPid.ToString()),
                Tuple.Create("context", sContext),
                Tuple.Create("desc", sDesc ?? ""),
                Tuple.Create("code", iCode.ToString()),
                Tuple.Create("module_version", sHomePageModuleVersion ?? ""),
            };
            Metric.Report(dims, new List<Tuple<string, double>> { Tuple.Create("cost", (double)(now - start)) }, string.IsNullOrEmpty(sMetricName) ? DefaultMetricName : sMetricName);
            return sContext;
        }
    }
}
