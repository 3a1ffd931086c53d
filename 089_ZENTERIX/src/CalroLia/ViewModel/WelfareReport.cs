/*
 * Turns task, treasure-box and point-exchange interactions into analytics events. Each static
 * method builds an ordered list of string key/value tuples and passes it, with an event path and a
 * label, to WelriTo.ReportEventWithPropParam. The methods share no state, so they can be called in
 * any order. Task and box reports tag every event with a fixed "ua" of "pc". Point-exchange and
 * panel reports start from a scene value, and add item fields when a card is involved. Every
 * number is converted with ToString, so WelriTo receives only text.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;
using CalroLia.Common;
using CalroLia.Helper;
using CalroLia.Model;
using CalroLia.UI;

namespace CalroLia.ViewModel
{
    /// <summary>
    /// Builds key/value property lists and sends them as analytics events through WelriTo. Every
    /// method catches and logs its own exceptions so a reporting failure never reaches the UI.
    /// Anchor uid and game id are added only when greater than zero, so a zero or negative value
    /// leaves the key out rather than sending it as 0.
    /// </summary>
    public class WelfareReport
    {
        /// <summary>
        /// The item is nullable here, and a null item returns before anything is sent. Because that
        /// return sits inside the try, nothing is logged either.
        /// </summary>
        public static void TaskAwardReport(UserTaskItemInfo? it, int result, string sourceName)
        {
            try
            {
                if (it == null)
                {
                    return;
                }

                // Status carries the item's button text rather than a numeric state, so the
                // reported value is whatever label the button shows.
                List<Tuple<string, string>> lstKeyValue = new()
                {
                    new Tuple<string, string>("tasktype", it.TaskType.ToString()),
                    new Tuple<string, string>("taskname", it.Title),
                    new Tuple<string, string>("taskid", it.TaskId.ToString()),
                    new Tuple<string, string>("status", it.ButtonText),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc")
                };
                // Only 0 and 1 are sent as a result. Any other value, such as -1 or 2, leaves the
                // result key out entirely instead of sending it.
                if (result == 0 || result == 1)
                {
                    lstKeyValue.Add(new Tuple<string, string>("result", result.ToString()));
                }

                // The event goes out with six or seven properties, depending on the result check
                // above.
                WelriTo.ReportEventWithPropParam("usr/click/receive/taskcenter", "点击上报", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Takes a non-nullable item but still returns early on null, so a caller that passes null
        /// sends nothing and no exception is raised.
        /// </summary>
        public static void TaskExposureReport(UserTaskItemInfo it, string sourceName)
        {
            try
            {
                if (it == null)
                {
                    return;
                }

                // Uses the same six keys in the same order as TaskAwardReport, but has no result
                // key and uses a different event path.
                List<Tuple<string, string>> lstKeyValue = new()
                {
                    new Tuple<string, string>("tasktype", it.TaskType.ToString()),
                    new Tuple<string, string>("taskname", it.Title),
                    new Tuple<string, string>("taskid", it.TaskId.ToString()),
                    new Tuple<string, string>("status", it.ButtonText),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc")
                };
                WelriTo.ReportEventWithPropParam("sys/pageshow/task/levelpage", "加载完成", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 宝箱领奖结果上报
        /// </summary>
        public static void BoxAwardReport(int result, string sourceName, int boxId, int boxType)
        {
            try
            {
                // Status is fixed at "2" here whatever the caller passes in. BoxImpressionReport
                // takes its status from a parameter instead.
                List<Tuple<string, string>> lstKeyValue = new()
                {
                    new Tuple<string, string>("status", "2"),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc"),
                    new Tuple<string, string>("box_id", boxId.ToString()),
                    new Tuple<string, string>("box_type", boxType.ToString())
                };
                // Only positive results are attached. Unlike TaskAwardReport, 0 is dropped here: a
                // result of 0 and a result of -1 both send no result key, while 3 sends result=3.
                if (result > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("result", result.ToString()));
                }
                WelriTo.ReportEventWithPropParam("usr/click/gift-receive/taskcenter", "点击宝箱按钮", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 宝箱曝光上报
        /// </summary>
        public static void BoxImpressionReport(int iStatus, string sourceName, int boxId, int boxType)
        {
            try
            {
                // Status is taken from iStatus as given. Impressions carry no result key, so this
                // list always holds exactly five entries.
                List<Tuple<string, string>> lstKeyValue = new()
                {
                    new Tuple<string, string>("status", iStatus.ToString()),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc"),
                    new Tuple<string, string>("box_id", boxId.ToString()),
                    new Tuple<string, string>("box_type", boxType.ToString())
                };
                WelriTo.ReportEventWithPropParam("sys/pageshow/gift-receive/taskcenter", "曝光百宝箱", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击积分更多兑换入口
        /// </summary>
        /// <param name="scene">场景来源 1：分区</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ClickMoreExchangeReport(int scene, long pid, int gameId)
        {
            try
            {
                // Scene always comes first. The id keys that follow depend on the checks below:
                // scene 1, pid 0, gameId 5 yields scene=1, game_id=5 with no anchor_uid.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                // The anchor id is a long and is sent as its full decimal string, so values beyond
                // the int range are not truncated.
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                // Sends one to three properties, depending on which ids are positive.
                WelriTo.ReportEventWithPropParam("click/exchange_point_more", "点击积分更多兑换入口", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击积分兑换卡片
        /// </summary>
        /// <param name="scene">场景来源 1：分区</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ClickExchangeCardReport(int scene, long pid, int gameId, UserPointExchangeInfo it)
        {
            try
            {
                // The item is used without a null check. A null item throws at the first field
                // access below, the catch logs the message, and no event is sent.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                // Item fields are appended after the optional ids. Cost comes from UnitPrice and
                // price from OriginalPrice, so the two keys carry different prices.
                lstKeyValue.Add(new Tuple<string, string>("item_id", it.ItemId.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("item_name", it.ItemName));
                lstKeyValue.Add(new Tuple<string, string>("indexpos", it.IndexPos.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("cost", it.UnitPrice.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("price", it.OriginalPrice.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("discount", it.Discount.ToString()));
                // The property list is identical to ExposureExchangeCardReport; only the event
                // path and label differ.
                WelriTo.ReportEventWithPropParam("click/exchange_point_product", "点击积分兑换卡片", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 曝光兑换卡
        /// </summary>
        /// <param name="scene">场景来源 1：分区</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ExposureExchangeCardReport(int scene, long pid, int gameId, UserPointExchangeInfo it)
        {
            try
            {
                // Builds the same list as ClickExchangeCardReport, including the same failure on a
                // null item, but reports it under the exposure event path.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                lstKeyValue.Add(new Tuple<string, string>("item_id", it.ItemId.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("item_name", it.ItemName));
                lstKeyValue.Add(new Tuple<string, string>("indexpos", it.IndexPos.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("cost", it.UnitPrice.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("price", it.OriginalPrice.ToString()));
                lstKeyValue.Add(new Tuple<string, string>("discount", it.Discount.ToString()));
                WelriTo.ReportEventWithPropParam("show/exchange_point_product", "曝光积分兑换卡", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击积分兑换下拉入口
        /// </summary>
        /// <param name="scene">场景来源 1：分区</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        /// <param name="status">兑换卡下载状态 0：未下载 1：已下载</param>
        public static void ClickExchangeDropDownReport(int scene, long pid, int gameId, int status)
        {
            try
            {
                // Status is always appended last, after the optional ids. For example, scene 1,
                // pid 1001, gameId 0 and status 1 sends scene=1, anchor_uid=1001, status=1.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                lstKeyValue.Add(new Tuple<string, string>("status", status.ToString()));
                WelriTo.ReportEventWithPropParam("click/exchange_point_icon", "点击积分兑换下拉入口", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击积分按钮
        /// </summary>
        /// <param name="scene">场景来源 1：分区 2：直播间页</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ClickPointButtonReport(int scene, long pid, int gameId)
        {
            try
            {
                // Has the same scene-plus-optional-ids shape as ClickMoreExchangeReport; only the
                // event path and label differ.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                WelriTo.ReportEventWithPropParam("usr/click/mypoints/pointsmall", "点击积分按钮", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 曝光积分福利中心面板
        /// </summary>
        /// <param name="scene">场景来源 1：分区 2：直播间页</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ExposurePointCenterPanelReport(int scene, long pid, int gameId)
        {
            try
            {
                // Builds the same property list as ClickPointButtonReport, but sends it as a panel
                // exposure event.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                WelriTo.ReportEventWithPropParam("show/points_welfare_center_panel", "曝光积分福利中心面板", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 点击更多任务
        /// </summary>
        /// <param name="scene">场景来源 1：分区 2：直播间页</param>
        /// <param name="pid">主播Uid</param>
        /// <param name="gameId">分区Id</param>
        public static void ClickMoreTaskReport(int scene, long pid, int gameId)
        {
            try
            {
                // Builds the same scene-plus-optional-ids list, sent under the more-task click
                // path.
                List<Tuple<string, string>> lstKeyValue = new();
                lstKeyValue.Add(new Tuple<string, string>("scene", scene.ToString()));
                if (pid > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    lstKeyValue.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                WelriTo.ReportEventWithPropParam("click/more_task", "点击更多任务入口", lstKeyValue, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
