/*
 * Plain data holders for live-room popups. A config list pairs each popup key with a show count.
 * LiveRoomPopupInfo bundles a popup message with its type summary, a timer task id and a pid.
 */
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.WatchPage.Model
{
    public class PopupConfigInfo
    {
        public int iShowCount
        {
            get;
            set;
        }

        /// <summary>
        /// 弹窗类型名称
        /// </summary>
        public string sKey { get; set; } = "";
    }

    public class LiveRoomPopupConfig
    {
        public List<PopupConfigInfo> vInfo
        {
            get;
            set;
        }
    }
    
    public class LiveRoomPopupInfo
    {
        public SharedLiveRoomPopupMsg.PopupInfo popupInfo;
        public ZENTERIX.LiveRoomPopupWindowSummary typeInfo;
        public ulong lShowTimerTaskId;
        public long lPid;
    }
}
