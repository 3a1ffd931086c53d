/*
 * Top-navigation entry that, on click, asks the shared WelfareVm singleton to reload the welfare
 * center at most once per second. It then opens a TaskPopup, created on first use and anchored
 * beneath the button, and reports the click. It also reports an exposure whenever it becomes
 * visible, and both reports are tagged with whether the red point shows. The popup closes when the
 * view model raises HideTaskPopup.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DaldeVio.Module.Welfare.ViewModel;
using BelvaTra.Report;

namespace DaldeVio.Module.Welfare;

public partial class TaskEntrance : UserControl
{
    #region 初始化

    private TaskPopup _taskPopup;
    private readonly WelfareVm _welfareVm;
    /// <summary>
    /// Time of the last reload; starting at DateTime.MinValue makes the very first click always
    /// reload.
    /// </summary>
    private DateTime _lastClickTime;

    public TaskEntrance()
    {
        InitializeComponent();
        DataContext = _welfareVm = WelfareVm.Instance;
        _lastClickTime = DateTime.MinValue;

        _welfareVm.HideTaskPopup += HideTaskPopup;
    }

    #endregion

    #region 方法

    /// <summary>
    /// 隐藏任务弹窗
    /// </summary>
    private void HideTaskPopup()
    {
        if (_taskPopup != null) _taskPopup.IsOpen = false;
    }

    #endregion

    #region 事件

    private void TaskCenterBtn_Clicked(object sender, RoutedEventArgs e)
    {
        try
        {
            var now = DateTime.Now;
            var timeDelta = now - _lastClickTime;
            // A clock moved backwards leaves now before the stored time, which would block reloads
            // until it caught up; this branch reloads and resets it. Example: clicks at 10:00:00.0
            // and 10:00:00.4 reload once, yet the popup opens both times.
            if (now < _lastClickTime)
            {
                _welfareVm.GetWelfareCenter();
                _lastClickTime = now;
            }
            else if (timeDelta.TotalSeconds >= 1)
            {
                _welfareVm.GetWelfareCenter();
                _lastClickTime = now;
            }

            // Built on the first click and reused afterwards; placed below the button, shifted 132
            // left and 6 down.
            _taskPopup ??= new TaskPopup
            {
                PlacementTarget = TaskCenterBtn,
                HorizontalOffset = -132,
                VerticalOffset = 6,
                Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom
            };
            _taskPopup.OpenEx();

            var tipsType = _welfareVm.IsRedPoint ? 1 : 0;
            var listParamTemp = new List<Tuple<string, string>>
                { new("navi_name", "福利中心"), new("tips_type", tipsType.ToString()) };
            WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航", listParamTemp, "通用页面", "顶部导航");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void MainGrid_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // A NewValue that does not parse as a boolean leaves isVisible false, so nothing is
            // reported.
            bool.TryParse(e.NewValue.ToString(), out var isVisible);
            if (isVisible)
            {
                var tipsType = _welfareVm.IsRedPoint ? 1 : 0;
                var listParamTemp = new List<Tuple<string, string>>
                    { new("navi_name", "福利中心"), new("tips_type", tipsType.ToString()) };
                WelriTo.ReportEventWithPropParam("show/topnavi", "曝光顶部导航", listParamTemp, "通用页面", "顶部导航");
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
    #endregion
}
