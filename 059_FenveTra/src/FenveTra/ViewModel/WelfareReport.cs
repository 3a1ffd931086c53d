/*
 * Turns welfare-task, treasure-box and point-exchange actions into analytics events through
 * WelriTo.ReportEventWithPropParam. Each method builds a list of name/value string pairs and sends
 * it with an event id and a description. Every method catches its own exceptions and logs them, so
 * a failed report never reaches the calling UI handler. The scene argument tells where the action
 * happened; the popup in this module passes 1.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Report;

namespace FenveTra.ViewModel
{
    public class WelfareReport
    {
        /// <summary>
        /// The status field carries the task's button text, and ua is always "pc".
        /// </summary>
        public static void TaskAwardReport(UserTaskItemInfo it, int result, string sourceName)
        {
            try
            {
                // A null task sends nothing.
                if (it == null)
                {
                    return;
                }

                var param = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("tasktype", it.TaskType.ToString()),
                    new Tuple<string, string>("taskname", it.Title),
                    new Tuple<string, string>("taskid", it.TaskId.ToString()),
                    new Tuple<string, string>("status", it.ButtonText),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc")
                };
                // result is attached only for 0 or 1. For example, result = 2 or -1 sends the
                // event without a result field.
                if (result == 0 || result == 1)
                {
                    param.Add(new Tuple<string, string>("result", result.ToString()));
                }
                WelriTo.ReportEventWithPropParam("usr/click/receive/taskcenter", "点击上报", param, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Sends the same task fields as TaskAwardReport, under a page-load event id and without a
        /// result.
        /// </summary>
        public static void TaskExposureReport(UserTaskItemInfo it, string sourceName)
        {
            try
            {
                if (it == null)
                {
                    return;
                }

                var param = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("tasktype", it.TaskType.ToString()),
                    new Tuple<string, string>("taskname", it.Title),
                    new Tuple<string, string>("taskid", it.TaskId.ToString()),
                    new Tuple<string, string>("status", it.ButtonText),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc")
                };
                WelriTo.ReportEventWithPropParam("sys/pageshow/task/levelpage", "加载完成", param, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// status is always "2" here, whatever the caller is doing.
        /// </summary>
        public static void BoxAwardReport(int result, string sourceName,int boxId,int boxType)
        {
            try
            {
                var param = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("status", "2"),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc"),
                    new Tuple<string, string>("box_id", boxId.ToString()),
                    new Tuple<string, string>("box_type", boxType.ToString()),
                };
                // Unlike TaskAwardReport, 0 is left out here. Only positive results are sent, so
                // result = 0 produces no result field.
                if (result > 0)
                {
                    param.Add(new Tuple<string, string>("result", result.ToString()));
                }
                WelriTo.ReportEventWithPropParam("usr/click/gift-receive/taskcenter", "点击宝箱按钮", param, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same fields as BoxAwardReport, but status comes from the caller and there is
        /// never a result field.
        /// </summary>
        public static void BoxImpressionReport(int iStatus, string sourceName, int boxId, int boxType)
        {
            try
            {
                var param = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("status", iStatus.ToString()),
                    new Tuple<string, string>("source", sourceName),
                    new Tuple<string, string>("ua", "pc"),
                    new Tuple<string, string>("box_id", boxId.ToString()),
                    new Tuple<string, string>("box_type", boxType.ToString()),
                };
                WelriTo.ReportEventWithPropParam("sys/pageshow/gift-receive/taskcenter", "曝光百宝箱", param, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Records a click on the "more exchanges" entry; only the scene is sent.
        /// </summary>
        public static void ClickMoreExchangeReport(int scene)
        {
            try
            {
                var parm = new List<Tuple<string, string>>();
                parm.Add(new Tuple<string, string>("scene", scene.ToString()));
                WelriTo.ReportEventWithPropParam("click/exchange_point_more", "点击积分更多兑换入口", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// A null item throws on the first field access after the ids are added. The exception is
        /// caught and logged, so nothing is sent.
        /// </summary>
        public static void ClickExchangeCardReport(int scene, long pid, int gameId, UserPointExchangeInfo it)
        {
            try
            {
                var parm = new List<Tuple<string, string>>();
                parm.Add(new Tuple<string, string>("scene", scene.ToString()));
                // The anchor and game ids are optional. Zero or negative values leave their fields
                // out; for example, pid = 0 and gameId = 7 send game_id but no anchor_uid.
                if (pid > 0)
                {
                    parm.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
                }
                if (gameId > 0)
                {
                    parm.Add(new Tuple<string, string>("game_id", gameId.ToString()));
                }
                parm.Add(new Tuple<string, string>("item_id", it.ItemId.ToString()));
                parm.Add(new Tuple<string, string>("item_name", it.ItemName));
                parm.Add(new Tuple<string, string>("indexpos", it.IndexPos.ToString()));
                // cost carries the unit price actually charged, and price carries the original
                // price.
                parm.Add(new Tuple<string, string>("cost", it.UnitPrice.ToString()));
                parm.Add(new Tuple<string, string>("price", it.OriginalPrice.ToString()));
                parm.Add(new Tuple<string, string>("discount", it.Discount.ToString()));
                WelriTo.ReportEventWithPropParam("click/exchange_point_product", "点击积分兑换卡片", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Sends the same item fields as ClickExchangeCardReport, without anchor or game ids. A
        /// null item is handled the same way: caught, logged, nothing sent.
        /// </summary>
        public static void ExposureExchangeCardReport(int scene, UserPointExchangeInfo it)
        {
            try
            {
                var parm = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("scene", scene.ToString()),
                    new Tuple<string, string>("item_id", it.ItemId.ToString()),
                    new Tuple<string, string>("item_name", it.ItemName),
                    new Tuple<string, string>("indexpos", it.IndexPos.ToString()),
                    new Tuple<string, string>("cost", it.UnitPrice.ToString()),
                    new Tuple<string, string>("price", it.OriginalPrice.ToString()),
                    new Tuple<string, string>("discount", it.Discount.ToString())
                };
                
                WelriTo.ReportEventWithPropParam("show/exchange_point_product", "曝光积分兑换卡", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// The caller decides what status means. TaskPopup sends 1 when the list is being opened
        /// and 0 when it is being closed.
        /// </summary>
        public static void ClickExchangeDropDownReport(int scene, int status)
        {
            try
            {
                var parm = new List<Tuple<string, string>>();
                parm.Add(new Tuple<string, string>("scene", scene.ToString()));
                parm.Add(new Tuple<string, string>("status", status.ToString()));
                WelriTo.ReportEventWithPropParam("click/exchange_point_icon", "点击积分兑换下拉入口", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Records a click on the points button in the given scene.
        /// </summary>
        public static void ClickPointButtonReport(int scene)
        {
            try
            {
                var parm = new List<Tuple<string, string>>();
                parm.Add(new Tuple<string, string>("scene", scene.ToString()));
                WelriTo.ReportEventWithPropParam("usr/click/mypoints/pointsmall", "点击积分按钮", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Records that the points welfare-center panel was shown in the given scene.
        /// </summary>
        public static void ExposurePointCenterPanelReport(int scene)
        {
            try
            {
                var parm = new List<Tuple<string, string>>();
                parm.Add(new Tuple<string, string>("scene", scene.ToString()));
                WelriTo.ReportEventWithPropParam("show/points_welfare_center_panel", "曝光积分福利中心面板", parm, "", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
