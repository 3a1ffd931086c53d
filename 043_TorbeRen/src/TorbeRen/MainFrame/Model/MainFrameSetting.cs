/*
 * Holds the main frame's window size, activity, game id, game name and start mode as mutable
 * properties with built-in defaults. A lazily created shared instance is exposed, and Copy
 * overwrites all six values from another setting.
 */
using System;

namespace TorbeRen.MainFrame.Model
{
    class MainFrameSetting
    {
        /// <summary>
        /// Lazy&lt;T&gt; built this way defaults to thread-safe creation, so concurrent first reads
        /// of Instance share one object.
        /// </summary>
        private static readonly Lazy<MainFrameSetting> Lazy = new Lazy<MainFrameSetting>(() => new MainFrameSetting());

        public static MainFrameSetting Instance => Lazy.Value;

        /// <summary>
        /// 录制窗口大小
        /// </summary>
        public int iWindowShowWidth { get; set; } = 1460;
        public int iWindowShowHeight { get; set; } = 860;
        /// <summary>
        /// 活动
        /// </summary>
        public int iActivity { get; set; } = 2;
        /// <summary>
        /// gameid
        /// </summary>
        public int iGameID { get; set; } = 2135;
        /// <summary>
        ///  game name
        /// </summary>
        public string sGameName { get; set; } = "一起看";
        /// <summary>
        /// 开播模式，0 是一键开播， 1是 一起看开播后编辑模式
        /// </summary>
        public int iStartModel { get; set; } = 0;

        /// <summary>
        /// The constructor is public, so instances other than Instance can exist, for example as a
        /// source for Copy.
        /// </summary>
        public MainFrameSetting()
        {

        }

        /// <summary>
        /// Copies field by field; a null setting throws on the first read.
        /// </summary>
        public void Copy(MainFrameSetting setting)
        {
            iWindowShowWidth = setting.iWindowShowWidth;
            iWindowShowHeight = setting.iWindowShowHeight;
            iActivity = setting.iActivity;
            iGameID = setting.iGameID;
            sGameName = setting.sGameName;
            iStartModel = setting.iStartModel;
        }
    }
}
