/*
 * Holds one nested-dictionary property in a process-wide instance that is created lazily on first
 * access to Instance. Its constructor runs Initialize, and neither Initialize nor
 * SaveSettingsToFile touches any state here.
 */
using System;
using System.Collections.Generic;


namespace Zenterix.ChatView.Module.FansBadge
{
    public class FansViewSetting
    {
        #region private member

        private string sXmlFilePath = "";


        #endregion private member

        /// <summary>
        /// instance prop
        /// </summary>
        public static FansViewSetting Instance
        {
            // Lazy with its default mode builds the instance once, even if several threads read it
            // at the same time.
            get { return lazy.Value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FansViewSetting()
        {
            Initialize();
        }

        /// <summary>
        /// do initialize
        /// </summary>
        private void Initialize()
        {

        }

        /// <summary>
        /// save settings to file
        /// </summary>
        public void SaveSettingsToFile()
        {
           
        }

        // 天赐日 数据本地概率控制
        public Dictionary<string, Dictionary<long, List<long>>> dictSuperFansDayTips { get; set; }

        #region singleton

        /// <summary>
        /// The factory calls the public constructor, so other code can still create separate,
        /// unshared instances.
        /// </summary>
        private static readonly Lazy<FansViewSetting> lazy = new Lazy<FansViewSetting>(() => new FansViewSetting());

        #endregion singleton
    }
}
