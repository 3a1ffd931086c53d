/*
 * Decides when the single DesPropPopup opens and closes, based on hover state. Hovering a prop
 * button starts a 200 ms show timer, and leaving any of four tracked areas starts a 300 ms hide
 * timer that closes the popup only when none of them is hovered. The show tick creates or reuses
 * the popup, anchors it to the last hovered button, loads that button's UIPropItem into PropBarVM
 * and SendPropVm, then calls InitPopup. PropBarVM can also close the popup through the action
 * hooked in the constructor.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.UI;
using Zenterix.PropModule.Convert;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.PropView
{
    public class DesPropPopupManager
    {
        /// <summary>
        /// Lazy builds the manager on first use of Instance, which also runs the constructor that
        /// wires HideSendPropWinAction.
        /// </summary>
        private static readonly Lazy<DesPropPopupManager> LazyInstance =
            new Lazy<DesPropPopupManager>(() => { return new DesPropPopupManager(); });

        public static DesPropPopupManager Instance
        {
            get { return LazyInstance.Value; }
        }

        public DesPropPopupManager()
        {
            // Assigns rather than adds, so this replaces any earlier action; the hide is queued
            // through Helper.InvokeOnUIAsync.
            PropBarVM.Instance.HideSendPropWinAction = () =>
            {
                Helper.InvokeOnUIAsync(HideSendWnd);
            };
        }

        /// <summary>
        /// Four hover flags cover the prop button, the popup itself, the send-to grid and its
        /// popup; while any of them is true the popup stays open.
        /// </summary>
        private bool bIsPropItemHover;
        private bool bIsPropPopupHover;
        // 道具的des框（鼠标事件有时候会被抢去）
        private bool bIsSendToGridHover;
        private bool bIsSendToPopHover;

        // 赠送道具
        private DispatcherTimer _propHideTimer;
        private DispatcherTimer _propShowTimer;
        private DesPropPopup _propPop;

        private Button _lastHoverPropBtn;

        /// <summary>
        /// Entering only sets the flag; leaving also cancels a pending show and arms the hide
        /// timer. The other three setters follow the same rule for their own flags.
        /// </summary>
        public void SetIsPropItemHover(bool ret)
        {
            try
            {
                this.bIsPropItemHover = ret;
                if (!ret)
                {
                    StopPropShowTimer();
                    StartPropHideTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetIsPropPopupHover(bool ret)
        {
            try
            {
                bIsPropPopupHover = ret;
                if (!ret)
                {
                    StopPropShowTimer();
                    StartPropHideTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetIsSendToGridHover(bool ret)
        {
            try
            {
                bIsSendToGridHover = ret;
                if (!ret)
                {
                    StopPropShowTimer();
                    StartPropHideTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void SetIsSendToPopHover(bool ret)
        {
            try
            {
                bIsSendToPopHover = ret;
                if (!ret)
                {
                    StopPropShowTimer();
                    StartPropHideTimer();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when neither send-to area is hovered.
        /// </summary>
        public bool GetHoverJiaoYou()
        {
            return !bIsSendToGridHover && !bIsSendToPopHover;
        }

        public DesPropPopup GetDesPropPopup()
        {
            return _propPop;
        }

        public void HideSendWnd()
        {
            try
            {
                if (_propPop != null && _propPop.IsOpen)
                {
                    _propPop.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public Button GetLastHoverPropBtn()
        {
            return _lastHoverPropBtn;
        }

        public void SetLastHoverPropBtn(Button btn)
        {
            _lastHoverPropBtn = btn;
        }

        #region 道具相关
        /// <summary>
        /// The timer is created on the first call with a 200 ms interval; a running timer is not
        /// restarted, so repeated enters within 200 ms do not push the show back.
        /// </summary>
        public void StartPropShowTimer()
        {
            if (_propShowTimer == null)
            {
                _propShowTimer = new DispatcherTimer();
                _propShowTimer.Interval = TimeSpan.FromMilliseconds(200);
                _propShowTimer.Tick += PropShowTimer_Elapsed;
            }

            if (!_propShowTimer.IsEnabled)
            {
                _propShowTimer.Start();
            }
        }

        public void StopPropShowTimer()
        {
            if (_propShowTimer != null && _propShowTimer.IsEnabled)
            {
                _propShowTimer.Stop();
            }
        }

        /// <summary>
        /// Same create-once, start-only-if-stopped rule, with a 300 ms interval.
        /// </summary>
        public void StartPropHideTimer()
        {
            if (_propHideTimer == null)
            {
                _propHideTimer = new DispatcherTimer();
                _propHideTimer.Interval = TimeSpan.FromMilliseconds(300);
                _propHideTimer.Tick += PropHideTimer_Elapsed;
            }

            if (!_propHideTimer.IsEnabled)
            {
                _propHideTimer.Start();
            }
        }

        public void StopPropHideTimer()
        {
            if (_propHideTimer != null && _propHideTimer.IsEnabled)
            {
                _propHideTimer.Stop();
            }
        }

        private void PropShowTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // Stopping both timers makes the show happen once and cancels a hide that an
                // earlier leave armed.
                StopPropShowTimer();
                StopPropHideTimer();

                if (_lastHoverPropBtn == null)
                {
                    return;
                }

                if (_propPop == null)
                {
                    _propPop = new DesPropPopup();
                }
                
                _propPop.PlacementTarget = _lastHoverPropBtn;
                // Closing before reopening makes an already open popup place itself again against
                // the new PlacementTarget.
                _propPop.IsOpen = false;

                if (PropBarVM.Instance.IsPushPropPanelBtn)
                {
                    _propPop.VerticalOffset = 8;
                }
                
                _propPop.IsOpen = true;

                // The button's Tag must be a UIPropItem; otherwise the popup opens without the
                // view models being updated.
                UIPropItem item = _lastHoverPropBtn.Tag as UIPropItem;
                if (item != null)
                {
                    PropBarVM.Instance.HoverPropItem = item;
                    SendPropVm.Instance.IconUrl = item.sIconUrl;
                    SendPropVm.Instance.PropertyNewItem = item.propertyNewItem;
                    if (item.propertyNewItem.vPropsNum.Count > 0)
                    {
                        // The first preset count becomes the default selection; for example, a
                        // list starting with "1" preselects 1.
                        SendPropVm.Instance.SelectedNumber = item.propertyNewItem.vPropsNum[0];
                    }

                    // Motorcade props shift the popup less far left (-224 instead of -296) and
                    // also fetch gathering tips.
                    if (PropIdToMotorcadeVisibility.IsMotorcadeProp(item.iPropId))
                    {
                        _propPop.HorizontalOffset = -224;
                        SendPropVm.Instance.FetchMotorcadeGatheringTips();
                    }
                    else
                    {
                        _propPop.HorizontalOffset = -296;
                    }
                }

                SendPropVm.Instance.PullJiaoYouUserList(VelreNex.DraroRia.PullFrom.FromSendGift);
                // InitPopup runs last, so it rebinds DataContext to the HoverPropItem set just
                // above.
                _propPop.InitPopup();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropHideTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // While any flag is set the timer is left running, so it checks every 300 ms until
                // all four are false, then stops and closes the popup.
                if (bIsPropItemHover || bIsPropPopupHover || bIsSendToGridHover || bIsSendToPopHover)
                {
                    return;
                }

                StopPropHideTimer();
                if (_propPop != null)
                {
                    _propPop.IsOpen = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
