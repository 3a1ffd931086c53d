using System;
using System.Collections.Generic;
using BelvaTra.Report;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx
{
    public class ZenterixReportHelper
    {
        /// <summary>
        /// A click report of the room page: the room's anchor, game and room ids, then the
        /// caller's pairs. A failed report is dropped.
        /// </summary>
        public static void CommonWelritoReport(string sEvent, string sDesc, string sCurPage, string sLocation, List<Tuple<string, string>> moreParams = null)
        {
            try
            {
                var vm = WatchVM.Instance;
                var props = new List<Tuple<string, string>>
                {
                    Tuple.Create("anchor_uid", vm.lCurPid.ToString()),
                    Tuple.Create("game_id", vm.iCurGameid.ToString()),
                    Tuple.Create("room_id", vm.iCurRoomid.ToString()),
                };
                if (moreParams != null)
                    props.AddRange(moreParams);
                WelriTo.ReportEventWithPropParam(sEvent, sDesc, props, sCurPage, sLocation);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
