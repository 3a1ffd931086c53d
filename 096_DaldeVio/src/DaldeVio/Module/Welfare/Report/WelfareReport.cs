/*
 * Sends analytics events for the welfare and point-mall screens. Each static method builds a list
 * of string key/value pairs from its arguments and passes it, with an event path and a label, to
 * WelriTo.ReportEventWithPropParam. Every method catches any exception and logs only its message,
 * so a failed report never reaches the caller. Task and box events add the source and a fixed "ua"
 * of "pc", while point-mall events carry a scene number.
 */
using System;
using System.Collections.Generic;
using DaldeVio.Module.Welfare.Model;
using BelvaTra.Report;

namespace DaldeVio.Module.Welfare.Report;

public class WelfareReport
{
    /// <summary>
    /// Scene of the point-mall reports; the task popup passes 1 itself.
    /// </summary>
    public enum ReportFromType
    {
        /// <summary>
        /// As the only member, it has the value 0.
        /// </summary>
        WelfareCenter,
    }

    /// <summary>
    /// Click report for a task's receive action; a null item sends nothing.
    /// </summary>
    public static void TaskAwardReport(UserTaskItemInfo it, int result, string sourceName)
    {
        try
        {
            if (it == null) return;

            // The card's ButtonText at the time of the call is sent as status, so the reported
            // status follows whatever label the card shows.
            var param = new List<Tuple<string, string>>
            {
                new("tasktype", it.TaskType.ToString()),
                new("taskname", it.Title),
                new("taskid", it.TaskId.ToString()),
                new("status", it.ButtonText),  // 完成状态
                new("source", sourceName),
                new("ua", "pc")
            };

            // Only 0 and 1 are sent as a result; any other value, such as -1 or 2, leaves the key
            // out.
            if (result is 0 or 1)
                param.Add(new Tuple<string, string>("result", result.ToString()));

            WelriTo.ReportEventWithPropParam("usr/click/receive/taskcenter", "点击上报", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Exposure report for a task card, with the same fields as TaskAwardReport but no result; a
    /// null item sends nothing.
    /// </summary>
    public static void TaskExposureReport(UserTaskItemInfo it, string sourceName)
    {
        try
        {
            if (it == null) return;

            var param = new List<Tuple<string, string>>
            {
                new("tasktype", it.TaskType.ToString()),
                new("taskname", it.Title),
                new("taskid", it.TaskId.ToString()),
                new("status", it.ButtonText),  // 完成状态
                new("source", sourceName),
                new("ua", "pc")
            };

            WelriTo.ReportEventWithPropParam("sys/pageshow/task/levelpage", "加载完成", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Click report for a box, whose status is always "2".
    /// </summary>
    public static void BoxAwardReport(int result, string sourceName, int boxId, int boxType)
    {
        try
        {
            var param = new List<Tuple<string, string>>
            {
                new("status", "2"),
                new("source", sourceName),
                new("ua", "pc"),
                new("box_id", boxId.ToString()),
                new("box_type", boxType.ToString())
            };

            // Unlike TaskAwardReport, a result of 0 is left out here, and only positive results
            // are sent.
            if (result > 0)
                param.Add(new Tuple<string, string>("result", result.ToString()));

            WelriTo.ReportEventWithPropParam("usr/click/gift-receive/taskcenter", "点击宝箱按钮", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Exposure report for a box, where the caller supplies the status.
    /// </summary>
    public static void BoxImpressionReport(int iStatus, string sourceName, int boxId, int boxType)
    {
        try
        {
            var param = new List<Tuple<string, string>>
            {
                new("status", iStatus.ToString()),
                new("source", sourceName),
                new("ua", "pc"),
                new("box_id", boxId.ToString()),
                new("box_type", boxType.ToString())
            };

            WelriTo.ReportEventWithPropParam("sys/pageshow/gift-receive/taskcenter", "曝光百宝箱", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 点击积分更多兑换入口
    public static void ClickMoreExchangeReport(int scene)
    {
        try
        {
            var param = new List<Tuple<string, string>> { new("scene", scene.ToString()) };
            WelriTo.ReportEventWithPropParam("click/exchange_point_more", "点击积分更多兑换入口", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 点击积分兑换卡片
    public static void ClickExchangeCardReport(int scene, long pid, int gameId, UserPointExchangeInfo it)
    {
        // Click report for one exchange card, including optional anchor and game ids.
        try
        {
            var param = new List<Tuple<string, string>> { new("scene", scene.ToString()) };
            // The ids are added only when positive, so 0 or negative ids leave the keys out; for
            // example, pid 0 with gameId 12 sends game_id alone.
            if (pid > 0) param.Add(new Tuple<string, string>("anchor_uid", pid.ToString()));
            if (gameId > 0) param.Add(new Tuple<string, string>("game_id", gameId.ToString()));
            // A null item throws here inside the try, so the error is logged and nothing is sent.
            param.Add(new Tuple<string, string>("item_id", it.ItemId.ToString()));
            param.Add(new Tuple<string, string>("item_name", it.ItemName));
            param.Add(new Tuple<string, string>("indexpos", it.IndexPos.ToString()));
            // cost comes from UnitPrice and price comes from OriginalPrice, not from the displayed
            // ItemPrice.
            param.Add(new Tuple<string, string>("cost", it.UnitPrice.ToString()));
            param.Add(new Tuple<string, string>("price", it.OriginalPrice.ToString()));
            param.Add(new Tuple<string, string>("discount", it.Discount.ToString()));

            WelriTo.ReportEventWithPropParam("click/exchange_point_product", "点击积分兑换卡片", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 曝光积分兑换卡
    public static void ExposureExchangeCardReport(int scene, UserPointExchangeInfo it)
    {
        try
        {
            // Uses the same item fields as the click report but never the anchor or game ids; a
            // null item is logged and nothing is sent.
            var param = new List<Tuple<string, string>>
            {
                new("scene", scene.ToString()),
                new("item_id", it.ItemId.ToString()),
                new("item_name", it.ItemName),
                new("indexpos", it.IndexPos.ToString()),
                new("cost", it.UnitPrice.ToString()),
                new("price", it.OriginalPrice.ToString()),
                new("discount", it.Discount.ToString())
            };

            WelriTo.ReportEventWithPropParam("show/exchange_point_product", "曝光积分兑换卡", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 点击积分兑换下拉入口
    public static void ClickExchangeDropDownReport(int scene, int status)
    {
        try
        {
            var param = new List<Tuple<string, string>>
            {
                new("scene", scene.ToString()),
                new("status", status.ToString())
            };
            WelriTo.ReportEventWithPropParam("click/exchange_point_icon", "点击积分兑换下拉入口", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 点击积分按钮
    public static void ClickPointButtonReport(int scene)
    {
        try
        {
            // Sends the scene alone, as do ClickMoreExchangeReport and
            // ExposurePointCenterPanelReport.
            var param = new List<Tuple<string, string>> { new("scene", scene.ToString()) };
            WelriTo.ReportEventWithPropParam("usr/click/mypoints/pointsmall", "点击积分按钮", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    // 曝光积分福利中心面板
    public static void ExposurePointCenterPanelReport(int scene)
    {
        try
        {
            var param = new List<Tuple<string, string>> { new("scene", scene.ToString()) };
            WelriTo.ReportEventWithPropParam("show/points_welfare_center_panel", "曝光积分福利中心面板", param);
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
