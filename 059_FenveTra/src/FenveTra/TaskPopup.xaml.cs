/*
 * Provides the welfare task popup, bound to the shared WelfareVm. Its border is grayed whenever
 * GrayFilterManager says the welfare-center activity should be. The setting is read at
 * construction and then followed through an event that is marshalled to the UI thread. OpenEx
 * hides the QR-code panel before showing the popup. The mouse and button handlers toggle the
 * point-exchange list or open exchange and point-detail views through the view model, then report
 * each action with scene 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using BelvaTra.Report;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;
using FenveTra.ViewModel;

namespace FenveTra
{
    /// <summary>
    /// TaskPopup.xaml 的交互逻辑
    /// </summary>
    public partial class TaskPopup : Popup
    {
        private readonly WelfareVm _welfareVm;
        public TaskPopup()
        {
            InitializeComponent();
            DataContext = _welfareVm = WelfareVm.Instance;
            SetGrayFilter(GrayFilterManager.Instance.GetWelfareCenterActGrayFilter());
            // The subscription to the singleton manager is never removed, so the manager keeps
            // this popup referenced.
            GrayFilterManager.Instance.WelfareCenterActGrayFilter += WelfareCenterActGrayFilter;
        }

        private void WelfareCenterActGrayFilter(bool result)
        {
            // The manager's event may be raised off the UI thread, and Effect must only be set on
            // the UI thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                SetGrayFilter(result);
            });
        }

        private void SetGrayFilter(bool result)
        {
            try
            {
                // Setting a null effect removes any gray filter applied earlier.
                GrayFilter grayEffect = null;
                if (result)
                {
                    grayEffect = new GrayFilter();
                }

                TaskPopupBorder.Effect = grayEffect;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Callers open the popup through this method instead of setting IsOpen, so the QR-code
        /// panel is hidden every time the popup appears.
        /// </summary>
        public void OpenEx()
        {
            ClearQCode();
            IsOpen = true;
        }

        private void ClearQCode()
        {
            try
            {
                // The property is written only when the panel is currently shown.
                if (_welfareVm.ShowQrCode)
                {
                    _welfareVm.ShowQrCode = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Close_QCode(object sender, MouseButtonEventArgs e)
        {
            ClearQCode();
            // After the QR code closes, the task center and point totals are reloaded.
            _welfareVm?.RefreshTaskCenterAndIntegral();
        }

        private void IntegralExBtn_Clicked(object sender, RoutedEventArgs e)
        {
            bool bIsShow = _welfareVm.PointExchangeInfo.IsShowPointExchange;
            _welfareVm.PointExchangeInfo.IsShowPointExchange = !bIsShow;
            // The reported status is the new state. A list that was shown reports 0 because it is
            // now hidden, and one that was hidden reports 1.
            int iStatus = bIsShow ? 0 : 1;
            WelfareReport.ClickExchangeDropDownReport(1, iStatus);
        }

        private void TaskPopupPointExchangeItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The exchange data is carried in the item's Tag. A sender of another type or a
                // null Tag is ignored silently. A Tag of the wrong type is logged.
                PointExchangeItem border = sender as PointExchangeItem;
                if (border != null && border.Tag != null)
                {
                    var data = border.Tag as UserPointExchangeInfo;
                    if (data == null)
                    {
                        LogHelper.LogError("UserPointExchangeInfo is null");
                        return;
                    }
                    _welfareVm.ShowIntegralExchange(data, 1);
                    // pid and gameId are 0, so the report leaves out anchor_uid and game_id.
                    WelfareReport.ClickExchangeCardReport(1, 0, 0, data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void TaskPopupIntegralBorder_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Exposure is reported only when the panel becomes visible, not when it is hidden.
            bool.TryParse(e.NewValue.ToString(), out var isVisible);
            if (isVisible)
            {
                WelfareReport.ExposurePointCenterPanelReport(1);
            }
        }

        private void TaskPopupIntegralView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _welfareVm.ShowIntegralDetails();
            WelfareReport.ClickPointButtonReport(1);
        }
        
        private void Popup_Opened(object sender, EventArgs e)
        {
        }

        private void Popup_Closed(object sender, EventArgs e)
        {
        }
    }
}
