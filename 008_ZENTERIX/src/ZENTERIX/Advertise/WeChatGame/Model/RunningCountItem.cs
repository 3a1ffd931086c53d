/*
 * Plain data for one running applet or game: id, display name, icon, launch parameters, whether
 * its window was found, and a heartbeat field that starts at TimeSpan.MinValue.
 */
using System;

namespace Zenterix.Advertise.WeChatGame.Model
{
    public class RunningCountItem
    {
        public string AppId { get; set; } = "";
        public string ShowName { get; set; } = "";
        public string IconUrl { get; set; } = "";
        public bool IsAppletGame { get; set; }
        public TimeSpan LastReportHeartBeatElapsed = TimeSpan.MinValue;

        // 小程序启动参数
        public string SessionId { get; set; } = "";
        public string LaunchFrom { get; set; } = "";
        // 小程序窗口是否找到
        public bool WindowFound { get; set; } = false;
    }
}
