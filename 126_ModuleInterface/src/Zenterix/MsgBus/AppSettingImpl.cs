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

        /// <summary>
        /// What the window does on close and on minimize, as 129's settings store them (0 exits or goes to
        /// the taskbar, 1 goes to the tray); set by 129's SettingViewModel for the host that asks.
        /// </summary>
        public Func<int> GetWinCloseModeAct { get; set; }

        public Func<int> GetWinMinModeAct { get; set; }

        /// <summary>The saved app-wide options, read from disk on first use.</summary>
        public GlobalSetting globalSetting
        {
            get
            {
                if (_globalSetting == null)
                {
                    var setting = new GlobalSetting();
                    setting.Load();
                    _globalSetting = setting;
                }
                return _globalSetting;
            }
        }

        private GlobalSetting _globalSetting;

        /// <summary>The skin the pages draw with (142's owner-drawn lists pick their images by it).</summary>
        public static SkinStyle iSkinStyle { get; set; } = SkinStyle.Light;
    }
}
