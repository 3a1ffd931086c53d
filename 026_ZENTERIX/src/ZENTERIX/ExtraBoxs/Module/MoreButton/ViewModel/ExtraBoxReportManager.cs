/*
 * Sends one exposure event per button name, using a name list held by a lazily created singleton.
 * ReportShowExtraBoxHandle walks the shown entries of an ExtraButtonsInfo and then its activity
 * entry. TryAddReportItem lets a name through only the first time it is seen, so repeated calls
 * report nothing new until ClearBoxReportItem empties the list. Each access to the list takes its
 * lock.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.MoreButton.ViewModel
{
    /// <summary>
    /// 互动DIY通道活动按钮上报
    /// </summary>
    public class ExtraBoxReportManager
    {
        /// <summary>
        /// 当前进入直播间包含的按钮名称。
        /// </summary>
        readonly List<string> _boxReportItem = new List<string>();

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance once, thread-safely, on the first
        /// read of Instance.
        /// </summary>
        static readonly Lazy<ExtraBoxReportManager> Lazy = new Lazy<ExtraBoxReportManager>(() =>
        {
            return new ExtraBoxReportManager();
        }); 

        public static ExtraBoxReportManager Instance => Lazy.Value;

        /// <summary>
        /// 清空上报列表
        /// </summary>
        public void ClearBoxReportItem()
        {
            lock (_boxReportItem)
            {
                _boxReportItem.Clear();
            }
        }

        /// <summary>
        /// 新增上报条目
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        bool TryAddReportItem(string name)
        {
            // Check and add share one lock, so two callers passing the same name cannot both get
            // true. Names compare case-sensitively.
            lock (_boxReportItem)
            {
                if (_boxReportItem.Contains(name))
                    return false;
                _boxReportItem.Add(name);
            }

            return true;
        }

        /// <summary>
        /// 上报ExtraButtons信息（带上报过滤功能）
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="anchorPid"></param>
        /// <param name="roomId"></param>
        /// <param name="gameId"></param>
        public void ReportShowExtraBoxHandle(ExtraButtonsInfo cmd, long anchorPid, long roomId, int gameId)
        {
            try
            {
                // A non-positive anchor id returns before any name is recorded, so those names can
                // still be reported later for a valid anchor.
                if (anchorPid <= 0)
                    return;

                if (cmd == null)
                    return;

                foreach (var item in cmd.ExtraBtnsDataList)
                {
                    if (!item.bShow)
                        continue;
                    // The name is recorded here, before ReportShowExtraBox checks it, so an empty
                    // name is stored yet sends nothing.
                    if (!TryAddReportItem(item.sEnterName))
                        continue;
                    //上报曝光
                    ReportShowExtraBox(item.sEnterName, anchorPid, roomId, gameId);
                }

                // The activity entry uses the same seen-name list, so it is skipped if a list
                // entry with the same name was already reported.
                if (cmd.activityData.bShow)
                {
                    //上报曝光
                    if (TryAddReportItem(cmd.activityData.sEnterName))
                    {
                        ReportShowExtraBox(cmd.activityData.sEnterName, anchorPid, roomId, gameId);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// 上报ExtraButtons曝光信息
        /// </summary>
        /// <param name="actName"></param>
        /// <param name="anchorPid"></param>
        /// <param name="roomId"></param>
        /// <param name="gameId"></param>
        void ReportShowExtraBox(string actName, long anchorPid, long roomId, int gameId)
        {
            try
            {
                if (string.IsNullOrEmpty(actName))
                    return;
                if (anchorPid <= 0)
                    return;

                // Sends the same four properties as the click report in
                // ExtraBtnsMgrCtrl.OnClickDown, but with the button name as activity_name in place
                // of a fixed label.
                var tuplesShow = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", anchorPid.ToString()),
                    new Tuple<string, string>("game_id", gameId.ToString()),
                    new Tuple<string, string>("room_id", roomId.ToString()),
                    new Tuple<string, string>("activity_name", actName)
                };
                WelriTo.ReportEventWithPropParam("show/live_interactive", "曝光互动通道入口", tuplesShow, "直播间", "互动通道");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
