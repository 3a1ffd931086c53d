/*
 * Creates one shared settings object on first access to Instance, through Lazy; its only data is a
 * nested dictionary from string keys to long keys to lists of longs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    public class FansViewSettingEx
    {
        private static readonly Lazy<FansViewSettingEx> lazy = new Lazy<FansViewSettingEx>(() => new FansViewSettingEx());

        public static FansViewSettingEx Instance { get { return lazy.Value; } }
        /// <summary>
        /// This has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public Dictionary<string, Dictionary<long, List<long>>> dictSuperFansDayTips { get; set; }
    }
}
