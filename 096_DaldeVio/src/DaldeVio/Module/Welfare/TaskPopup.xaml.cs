/*
 * Popup showing the welfare task center, bound to the same WelfareVm singleton as its entry
 * button. Opening through OpenEx always resets the QR-code view first. Handlers toggle the
 * point-exchange dropdown and open an exchange item or the point details through the view model.
 * Each of these actions also sends a matching report.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DaldeVio.Module.Welfare.Model;
using DaldeVio.Module.Welfare.Report;
using DaldeVio.Module.Welfare.View;
using DaldeVio.Module.Welfare.ViewModel;

namespace DaldeVio.Module.Welfare;

public partial class TaskPopup
{
    private readonly WelfareVm _welfareVm;

    public TaskPopup()
    {
        InitializeComponent();
        DataContext = _welfareVm = WelfareVm.Instance;
    }

    public void OpenEx()
    {
        // Runs before IsOpen is set so the popup never reopens on a QR code left from its previous
        // showing.
        ClearQCode();
        IsOpen = true;
    }

    private void ClearQCode()
    {
        try
        {
            if (_welfareVm.ShowQrCode)
            {
                _welfareVm.ShowQrCode = false;
            }
        }
        catch (Exception e)
        {
            LogHelper.LogError(e.Message);
        }
    }

    private void Close_QCode(object sender, MouseButtonEventArgs e)
    {
        ClearQCode();
        // Besides hiding the QR code, asks the view model to refresh the task center and points.
        _welfareVm?.RefreshTaskCenterAndIntegral();
    }

    /// <summary>
    /// 任务弹窗/积分兑换 按钮下的箭头折叠按钮
    /// </summary>
    private void IntegralExBtn_Clicked(object sender, RoutedEventArgs e)
    {
        var isShow = _welfareVm.PointExchangeInfo.IsShowPointExchange;
        _welfareVm.PointExchangeInfo.IsShowPointExchange = !isShow;
        // The report carries the new state: collapsing a shown dropdown gives 0, expanding a
        // hidden one gives 1.
        var showState = isShow ? 0 : 1;
        WelfareReport.ClickExchangeDropDownReport(1, showState);
    }
    /// <summary>
    /// 点击积分兑换的某个项目
    /// </summary>
    private void TaskPopupPointExchangeItem_MouseDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            // A null Tag is ignored silently; a non-null Tag of another type is logged and dropped
            // below.
            if (sender is PointExchangeItem pointItem && pointItem.Tag != null)
            {
                if (pointItem.Tag is not UserPointExchangeInfo activityInfo)
                {
                    LogHelper.LogError("UserPointExchangeInfo is null");
                    return;
                }
                _welfareVm.ShowIntegralExchange(activityInfo, 1);
                WelfareReport.ClickExchangeCardReport(1, 0, 0, activityInfo);
            }
        }
        catch (Exception exception)
        {
            LogHelper.LogError(exception.Message);
        }
    }

    /// <summary>
    /// 积分区域的边框 可见性发生改变时
    /// </summary>
    private void TaskPopupIntegralBorder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // If NewValue does not parse as a boolean, isVisible stays false and nothing is reported.
        bool.TryParse(e.NewValue.ToString(), out var isVisible);
        if (isVisible)
        {
            WelfareReport.ExposurePointCenterPanelReport(1);
        }
    }

    /// <summary>
    /// 点击“积分”，进入积分相关界面
    /// </summary>
    private void TaskPopupIntegralView_MouseDown(object sender, MouseButtonEventArgs e)
    {
        _welfareVm.ShowIntegralDetails();
        WelfareReport.ClickPointButtonReport(1);
    }
}
