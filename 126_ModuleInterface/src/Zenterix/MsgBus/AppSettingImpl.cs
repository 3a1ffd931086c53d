using System;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// Joins the room parts to the settings part: the feedback window is shown by whoever sets the
    /// action (129's SettingViewModel), for the room (pid, tid, sid) the caller names.
    /// </summary>
    public class AppSettingImpl
    {
        public static readonly AppSettingImpl Instance = new AppSettingImpl();

        public Action<long, long, long> ShowFeedBackWndAct { get; set; }
    }
}
