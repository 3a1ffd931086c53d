/*
 * Code-behind for the anchor recommendation guide popup, which reacts to its buttons, hover and an
 * external gray-filter switch by calling the shared AnchorRecommendVm singleton. The constructor
 * binds the control's DataContext to the singleton's ReCardInfo and applies the current
 * gray-filter result. Click handlers hide the guide and report the click through the view model.
 * The hover handlers share the _isLeave flag: entering sets it and schedules a delayed task, and
 * leaving clears it, so the task pins the guide only if the pointer is still over the QR button.
 */
using BelvaTra.Log;
using BelvaTra.Shader.Gray;
using BelvaTra.Tools;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using System;
using LogLevel = BelvaTra.Log.LogUtils.LogLevel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend
{
    /// <summary>
    /// GuideControl.xaml 的交互逻辑
    /// </summary>
    public partial class GuideControl
    {
        /// <summary>
        /// True after the pointer enters the QR button and false after it leaves; the delayed task
        /// in DownloadQrCode_OnMouseEnter reads it to decide whether to pin the guide.
        /// </summary>
        private bool _isLeave;

        public GuideControl()
        {
            InitializeComponent();
            try
            {
                // The one-way binding keeps DataContext in step with the view model's ReCardInfo,
                // so XAML bindings resolve against the current card object.
                Binding binding = new Binding("ReCardInfo")
                {
                    Source = AnchorRecommendVm.Instance,
                    Mode = BindingMode.OneWay
                };
                SetBinding(DataContextProperty, binding);

                // Subscribing and then applying the stored result makes the control start in the
                // right state, even if the filter event fired before this control existed.
                ExtraBoxHelper.ActGrayFilter += ActGrayFilter;
                SetActGrayFilter(ExtraBoxHelper.ActGrayFilterResult);
            }
            catch (Exception e)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", e.Message, LogLevel.INFO);
            }
        }

        /// <summary>
        /// ActGrayFilter回调
        /// </summary>
        private void ActGrayFilter(bool result)
        {
            // The update goes through InvokeOnUIAsync, so Effect is set through the UI helper
            // whichever thread raised the event.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => { SetActGrayFilter(result); });
        }

        /// <summary>
        /// SetActGrayFilter
        /// </summary>
        private void SetActGrayFilter(bool result)
        {
            try
            {
                // A true result sets a new GrayFilter; false leaves null, which removes any effect
                // already on the grid.
                GrayFilter grayFilter = null;
                if (result)
                    grayFilter = new GrayFilter();

                GuideRootGird.Effect = grayFilter;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var vmAnchorRecommend = AnchorRecommendVm.Instance;
                // The guide is hidden first, then a manual close is posted and the click is
                // reported as "close"; an exception in any step skips the rest and is logged.
                vmAnchorRecommend.ShowGuide = false;
                vmAnchorRecommend.PostManualClosePopup();
                vmAnchorRecommend.ClickGameBubble("close");
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogLevel.INFO);
            }
        }

        /// <summary>
        /// 详情页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DetailsPage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var vmAnchorRecommend = AnchorRecommendVm.Instance;
                var gameType = vmAnchorRecommend.GetGameType();
                // The game type decides the route: open the details window, or else call
                // AnchorRecommendBtnClicked(1, false). In either case the guide is hidden and a
                // body click is reported.
                if (vmAnchorRecommend.NeedJumpDetailsPage(gameType))
                {
                    vmAnchorRecommend.InitDetailsPageWnd();
                }
                else
                {
                    vmAnchorRecommend.AnchorRecommendBtnClicked(1, false);
                }

                vmAnchorRecommend.ShowGuide = false;
                vmAnchorRecommend.PostPopupClickReport(SharedLiveRoomPopupMsg.ClickAreaType.kBody, true);
                vmAnchorRecommend.ClickGameBubble("info");
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogLevel.INFO);
            }
        }

        /// <summary>
        /// 点击之后变成二维码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadQrCode_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var vmAnchorRecommend = AnchorRecommendVm.Instance;
                // This acts only while the QR code is not shown; once it is shown, clicks do
                // nothing here and hover handles pinning.
                if (!vmAnchorRecommend.ReCardInfo.ShowQrCode)
                {
                    vmAnchorRecommend.AnchorRecommendBtnClicked(1, true);
                    vmAnchorRecommend.ShowGuide = false;
                    vmAnchorRecommend.PostPopupClickReport(SharedLiveRoomPopupMsg.ClickAreaType.kButton, true);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogLevel.INFO);
            }
        }

        /// <summary>
        /// 鼠标离开后取消常驻态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadQrCode_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Only a missing singleton stops the reset; otherwise the flag and GuideState are
            // cleared together, which also undoes an earlier pin.
            if (AnchorRecommendVm.Instance == null)
                return;

            _isLeave = false;
            AnchorRecommendVm.Instance.ReCardInfo.GuideState = false;
        }

        /// <summary>
        /// 样式悬停后改为常驻态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadQrCode_OnMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _isLeave = true;
                // Pinning needs the QR code to be visible and a non-empty landing URL; if either
                // is missing, nothing is scheduled, although _isLeave stays true.
                if (!AnchorRecommendVm.Instance.ReCardInfo.ShowQrCode)
                    return;

                if (string.IsNullOrEmpty(AnchorRecommendVm.Instance.ReCardInfo.GameAdLandingUrl))
                {
                    LogUtils.Log("ExtraBoxs.AnchorRecommend", "DownloadQrCode_OnClick error: url is empty.", LogLevel.INFO);
                    return;
                }

                // The task runs after a delay of 100 and rechecks the flag. For example, an enter
                // followed by a leave before the delay ends sets _isLeave to false, so GuideState
                // stays false and no "fixed" report is sent.
                DelayTaskHelp.Instance.AddTask(100, (data) =>
                {
                    if (!_isLeave)
                        return;

                    AnchorRecommendVm.Instance.ReCardInfo.GuideState = true;
                    AnchorRecommendVm.Instance.ClickGameBubble("fixed");
                }, null);
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogLevel.INFO);
            }
        }

        private void ActivityBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // "activity" is reported only after JumpTelmeTo returns; if the jump throws, the
                // report is skipped and the message is logged.
                var url = AnchorRecommendVm.Instance.ReCardInfo.ActivityUrl;
                AnchorRecommendVm.Instance.JumpTelmeTo(url);
                AnchorRecommendVm.Instance.ClickGameBubble("activity");
            }
            catch (Exception ex)
            {
                LogUtils.Log("ExtraBoxs.AnchorRecommend", ex.Message, LogLevel.INFO);
            }
        }
    }
}
