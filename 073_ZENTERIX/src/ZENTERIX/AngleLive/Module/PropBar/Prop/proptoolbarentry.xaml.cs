/*
 * Drives the horizontal prop bar: a scroll viewer of prop buttons with left and right arrows, and
 * one shared DesPropPopup that opens on the hovered prop. Hovering fills PropBarVM.Instance and
 * SendPropVm.Instance with that prop's data and starts a 300 ms timer, which closes the popup once
 * none of PropBarVM's four hover flags is set. Arrow clicks, unload, visibility changes,
 * main-window moves, resizes and state changes, and HideSendPropWinAction all close the popup
 * through HideSendWnd.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BelvaTra;
using BelvaTra.UI;
using Zenterix.AngleLive.Module.PropBar.ViewModel;
using BelvaTra.Login;
using Zenterix.AngleLive.Module.PropBar.Model;

namespace Zenterix.AngleLive.Module.PropBar.Prop
{
    public partial class PropToolbarEntry : UserControl
    {
        /// <summary>
        /// Created on the first hover and reused. It keeps ticking until a tick finds nothing
        /// hovered and closes the popup.
        /// </summary>
        System.Timers.Timer propHideTimer;
        /// <summary>
        /// One popup serves all props. Several methods create it while it is still null, so each
        /// can read IsOpen without a null check.
        /// </summary>
        DesPropPopup propPop;
        private Button lastHoverPropBtn;

        public PropToolbarEntry()
        {
            InitializeComponent();

            this.DataContext = PropBarVM.Instance;
            PropBarVM.Instance.PropEntry = this;
        }

        // 调整滚动条两个按钮的隐藏和显示
        private void AdjustScroll()
        {
            try
            {
                // Example with a ScrollableWidth of 500: offset 0 shows only the right arrow, 500
                // only the left, and 250 both. A ScrollableWidth under 0.001 hides both, whatever
                // the offset.
                double offset = propScroll.HorizontalOffset;
                // 滚动条不可滚动，隐藏左右按钮
                if (Math.Abs(propScroll.ScrollableWidth) < 0.001)
                {
                    PropBarVM.Instance.IsLeftVisible = System.Windows.Visibility.Hidden;
                    PropBarVM.Instance.IsRightVisible = System.Windows.Visibility.Hidden;
                }
                // 滚动条在最左端，只显示右按钮
                else if (offset <= 0)
                {
                    PropBarVM.Instance.IsLeftVisible = System.Windows.Visibility.Hidden;
                    PropBarVM.Instance.IsRightVisible = System.Windows.Visibility.Visible;
                }
                // 滚动条在最右端，只显示左按钮
                else if (offset >= propScroll.ScrollableWidth)
                {
                    PropBarVM.Instance.IsLeftVisible = System.Windows.Visibility.Visible;
                    PropBarVM.Instance.IsRightVisible = System.Windows.Visibility.Hidden;
                }
                // 滚动条在中间，同时显示左右按钮
                else
                {
                    PropBarVM.Instance.IsLeftVisible = System.Windows.Visibility.Visible;
                    PropBarVM.Instance.IsRightVisible = System.Windows.Visibility.Visible;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 滚动按钮左右划
        private void OnClickLeft(object sender, RoutedEventArgs e)
        {
            try
            {
                // Moves the view 200 units left, for example from 350 to 150, and then closes the
                // popup.
                double offset = propScroll.HorizontalOffset - 200;
                propScroll.ScrollToHorizontalOffset(offset);

                HideSendWnd();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void OnClickRight(object sender, RoutedEventArgs e)
        {
            try
            {
                double offset = propScroll.HorizontalOffset + 200;
                propScroll.ScrollToHorizontalOffset(offset);

                HideSendWnd();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// ScrollChanged also fires when the extent or viewport size changes, so the arrows also
        /// update when props are added or the bar is resized.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // 滑动条变化时触发，两端可见性调整
            AdjustScroll();
        }

        private void OnPropMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (propPop == null)
                    propPop = new DesPropPopup();

                // Set before the checks below, so that even an early return keeps the hide timer
                // from closing the popup while the pointer is on a prop.
                PropBarVM.Instance.bIsPropItemHover = true;

                var place = sender as Button;
                // Skips the rest when the sender is not a Button, or when it is the same button
                // and the popup is already open, so moving within one prop does not reset it.
                if (place == null ||
                   place == lastHoverPropBtn && propPop.IsOpen)
                    return;

                lastHoverPropBtn = place;

                propPop.PlacementTarget = place;
                // Closing before reopening with the new PlacementTarget makes the popup position
                // itself against the newly hovered button.
                propPop.IsOpen = false;


                if (propHideTimer == null)
                {
                    propHideTimer = new System.Timers.Timer();
                    propHideTimer.Interval = 300;
                    propHideTimer.Elapsed += PropHideTimer_Elapsed;
                }
                if (!propHideTimer.Enabled)
                {
                    propHideTimer.Start();
                }

                propPop.IsOpen = true;

                // The Tag must hold a UIPropItem. Otherwise the popup still opens with whatever
                // SendPropVm held before and keeps its previous HorizontalOffset.
                var item = place.Tag as Model.UIPropItem;
                if (item != null)
                {
                    PropBarVM.Instance.HoverPropItem = item;
                    SendPropVm.Instance.IconUrl = item.sIconUrl;
                    SendPropVm.Instance.PropertyNewItem = item.propertyNewItem;

                    // 赠送道具时默认选中第一项
                    if (item.propertyNewItem.vPropsNum.Count > 0)
                        SendPropVm.Instance.SelectedNumber = item.propertyNewItem.vPropsNum[0];

                    // 令预览道具框左移对齐本项
                    propPop.HorizontalOffset = -296;
                }
                propPop.InitPopup();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnPropMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Only clears the prop flag. The popup stays until the timer also finds the other
                // three flags clear.
                PropBarVM.Instance.bIsPropItemHover = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }



        private void PropHideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Elapsed runs on a thread-pool thread, and this first check avoids posting work
                // to the UI while something is still hovered.
                if (PropBarVM.Instance.bIsPropItemHover ||
                        PropBarVM.Instance.bIsPropPopupHover ||
                        PropBarVM.Instance.bIsSendToGridHover ||
                        PropBarVM.Instance.bIsSendToPopHover)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {

                        // Checked again after the switch to the UI, because a flag may have been
                        // set between the two checks. The timer is stopped and the popup closed
                        // only when all four flags are still clear.
                        if (PropBarVM.Instance.bIsPropItemHover ||
                        PropBarVM.Instance.bIsPropPopupHover ||
                        PropBarVM.Instance.bIsSendToGridHover ||
                        PropBarVM.Instance.bIsSendToPopHover)
                        {
                            return;
                        }

                        propHideTimer.Stop();

                        if (propPop == null)
                            propPop = new DesPropPopup();
                        propPop.IsOpen = false;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        // 涉及到赠送窗口的弹出和滚动条，需要处理的事件：
        // 1. 在mainWnd窗口最大化，最小化，放大缩小，移动窗口时，赠送窗口关闭  
        private void HideSendWnd()
        {
            try
            {
                // Creates the popup if needed only so that IsOpen can be read. A newly created
                // popup is not open, so nothing further happens.
                if (propPop == null)
                    propPop = new DesPropPopup();

                if (propPop.IsOpen)
                {
                    propPop.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropToolbarEntry_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Window mainWin = FXService.Instance.GetMainWnd();
                // GetMainWnd may return null. In that case no main-window events are watched, and
                // only the other triggers close the popup.
                if (mainWin != null)
                {
                    mainWin.LocationChanged += MainWnd_LocationChanged;
                    mainWin.StateChanged += MainWnd_StateChanged;
                    mainWin.SizeChanged += MainWnd_SizeChanged;
                }

                // 给vm做个回调，ctl有时候也设置不可见（单频道+S卡时），hide赠送窗口
                PropBarVM.Instance.HideSendPropWinAction = () =>
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        HideSendWnd();
                    });
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MainWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            HideSendWnd();
        }

        private void MainWnd_StateChanged(object sender, EventArgs e)
        {
            HideSendWnd();
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            HideSendWnd();
        }

        private void PropToolbarEntry_OnUnloaded(object sender, RoutedEventArgs e)
        {
            HideSendWnd();
        }

        private void PropToolbarEntry_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            HideSendWnd();
        }
    }
}
