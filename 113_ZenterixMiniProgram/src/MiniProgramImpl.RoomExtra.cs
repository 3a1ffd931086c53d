using System;
using System.Collections.Generic;
using Zenterix.MiniProgram.Layout;

namespace Zenterix.MiniProgram
{
    /// <summary>
    /// An entrance button for the room's activity bar (100's ActivityBtnsMgrCtrl), shown or hidden.
    /// </summary>
    public class MiniButtonInfo
    {
        public bool bShow { get; set; }
        public MiniProgramEntranceButton button { get; set; }
    }

    public partial class MiniProgramImpl
    {
        /// <summary>Set by the room's activity bar, which shows the entrance buttons it is given.</summary>
        public Action<List<MiniButtonInfo>> actUpdateMiniProgramButtons { get; set; }

        /// <summary>
        /// The room's activity bar calls it on entering and leaving a room: the panels opened in
        /// the last room are stopped.
        /// </summary>
        public void DoOnRoomChanged(bool bEnter)
        {
            _popupManager.ResetMiniPrograms();
        }
    }
}
