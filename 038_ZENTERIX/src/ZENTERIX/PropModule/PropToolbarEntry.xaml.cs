/*
 * Code-behind for the prop toolbar entry. It binds to the PropBarVM singleton, opens and closes
 * the prop panel popup, and shows a DesPropPopup detail card when the pointer rests on a prop
 * button. Two timers handle hover: a 200 ms DispatcherTimer delays showing the card, and a 300 ms
 * System.Timers.Timer repeatedly checks the view model's four hover flags and closes the card once
 * none is set. Main-window moves, resizes and state changes, plus unload and visibility changes,
 * close the card through HideSendWnd. The week-star and mount buttons post ShowRecharge messages
 * with different modes.
 */
using System;
using System.Timers;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.UI.Controls;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.Login;
using VelreNex.DraroRia;
using VelreNex.WelriVo;
using Zenterix.PropModule.ViewModel;
using Zenterix.PropModule.Module.PropView;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.Convert;
using Wup.Jce;
using Timer = System.Timers.Timer;

namespace Zenterix.PropModule
{
    /// <summary>
    /// PropToolbarEntry.xaml 的交互逻辑
    /// </summary>
    public partial class PropToolbarEntry : UserControl
    {
        /// <summary>
        /// Ticks on a thread-pool thread, so its handler must go back to the UI thread before
        /// touching the popup. It is created on the first shown card.
        /// </summary>
        private Timer _propHideTimer;
        /// <summary>
        /// Ticks on the dispatcher, so its handler may touch WPF objects directly. It is created on
        /// the first hover.
        /// </summary>
        private DispatcherTimer _propShowTimer;
        /// <summary>
        /// One card is reused for every prop. Several methods create it when it is null instead of
        /// assuming it exists.
        /// </summary>
        private DesPropPopup _propPop = null;
        /// <summary>
        /// The button that started the pending show delay. The tick reads it, so hovering another
        /// button before the tick retargets the card.
        /// </summary>
        private Button _lastHoverPropBtn = null;

        public PropToolbarEntry()
        {
            InitializeComponent();
            this.DataContext = PropBarVM.Instance;
            // The view model reaches back through PropEntry and raises
            // PropPanelPopupVisible(false) when the panel must close.
            PropBarVM.Instance.PropEntry = this;
            PropBarVM.Instance.PropPanelPopupVisible += OnPropPanelPopupVisible;
        }

        private void OnPropPanelPopupVisible(bool obj)
        {
            // Only false acts here. Resetting the popup-hover flag also keeps that flag from
            // holding the hide timer open with a stale value.
            if (!obj)
            {
                Helper.InvokeOnUIAsync(()=>
                {
                    PropBarVM.Instance.bIsPropPopupHover = false;
                    this.PropPanelPopup.IsOpen = false;
                });
            }
        }

        private void OnClickDown(object sender, RoutedEventArgs e)
        {
            this.PropPanelPopup.IsOpen = true;
        }

        private void OnClickUp(object sender, RoutedEventArgs e)
        {
            this.PropPanelPopup.IsOpen = false;
        }

        private void StartPropShowTimer()
        {
            // The timer is created once. A running timer is not restarted, so repeated enters keep
            // the original 200 ms delay.
            if (null == _propShowTimer)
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

        private void StopPropShowTimer()
        {
            // Requires StartPropShowTimer to have run, because _propShowTimer is null until the
            // first hover.
            if (_propShowTimer.IsEnabled)
            {
                _propShowTimer.Stop();
            }
        }

        private void PropShowTimer_Elapsed(object sender, EventArgs e)
        {
            try
            {
                // Stopping on the first tick makes the repeating DispatcherTimer act as a one-shot
                // delay for each hover.
                StopPropShowTimer();
                if (null == _lastHoverPropBtn)
                {
                    return;
                }

                if (null == _propPop)
                {
                    _propPop = new DesPropPopup();
                }

                // Setting this flag keeps the hide timer from closing the card while the pointer
                // is still on the button.
                PropBarVM.Instance.bIsPropItemHover = true;
                _propPop.PlacementTarget = _lastHoverPropBtn;
                // Closing here and reopening below makes the popup place itself again against the
                // new target button.
                _propPop.IsOpen = false;
                if (null == _propHideTimer)
                {
                    _propHideTimer = new Timer();
                    _propHideTimer.Interval = 300;
                    _propHideTimer.Elapsed += PropHideTimer_Elapsed;
                }

                // The hide timer keeps ticking until PropHideTimer_Elapsed finds no hover flag
                // set.
                if (!_propHideTimer.Enabled)
                {
                    _propHideTimer.Start();
                }

                PropBarVM sVM = PropBarVM.Instance;
                if (null != sVM && sVM.IsPushPropPanelBtn)
                {
                    // Applied only while the panel button is pushed. Nothing resets it, so 8 stays
                    // for later hovers.
                    this._propPop.VerticalOffset = 8;
                }

                _propPop.IsOpen = true;

                // The button's Tag carries the UIPropItem. A Tag of any other type skips the
                // view-model update, but the card still opens.
                UIPropItem hoverProp = _lastHoverPropBtn.Tag as UIPropItem;
                if (null != hoverProp)
                {
                    PropBarVM.Instance.HoverPropItem = hoverProp;
                    SendPropVm.Instance.IconUrl = hoverProp.sIconUrl;
                    SendPropVm.Instance.PropertyNewItem = hoverProp.propertyNewItem;
                    // Defaults the chosen count to the first option. An empty option list leaves
                    // the previous SelectedNumber in place.
                    if (hoverProp.propertyNewItem.vPropsNum.Count > 0)
                    {
                        SendPropVm.Instance.SelectedNumber = hoverProp.propertyNewItem.vPropsNum[0];
                    }

                    // Motorcade props use a -224 horizontal offset and fetch gathering tips; every
                    // other prop uses -296.
                    if (PropIdToMotorcadeVisibility.IsMotorcadeProp(hoverProp.iPropId))
                    {
                        this._propPop.HorizontalOffset = -224;
                        SendPropVm.Instance.FetchMotorcadeGatheringTips();
                    }
                    else
                    {
                        this._propPop.HorizontalOffset = -296;
                    }
                }

                SendPropVm.Instance.PullJiaoYouUserList(PullFrom.FromSendGift);
                _propPop.InitPopup();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnPropMouseEnter(object sender, MouseEventArgs e)
        {
            Button curHoverPropBtn = sender as Button;
            if (null == curHoverPropBtn)
            {
                return;
            }

            // Re-entering the button whose card is already open returns early, so no new show
            // delay starts.
            if (null!=curHoverPropBtn && curHoverPropBtn == _lastHoverPropBtn && null != _propPop && _propPop.IsOpen)
            {
                return;
            }

            _lastHoverPropBtn = curHoverPropBtn;
            StartPropShowTimer();
        }

        private void OnPropMouseLeave(object sender, MouseEventArgs e)
        {
            // Cancels a pending show. An open card is closed later by the hide timer, once the
            // flag cleared below and the other three flags are false.
            StopPropShowTimer();
            if (null == PropBarVM.Instance)
            {
                return;
            }

            PropBarVM.Instance.bIsPropItemHover = false;
        }

        private void PropHideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Checked on the timer thread first, which avoids dispatching every 300 ms while the
            // pointer stays on a tracked area. It is checked again on the UI thread because a flag
            // may change in between.
            if (PropBarVM.Instance.bIsPropItemHover
                || PropBarVM.Instance.bIsPropPopupHover
                || PropBarVM.Instance.bIsSendToGridHover
                || PropBarVM.Instance.bIsSendToPopHover)
            {
                return;
            }
            
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (PropBarVM.Instance.bIsPropItemHover
                        || PropBarVM.Instance.bIsPropPopupHover
                        || PropBarVM.Instance.bIsSendToGridHover
                        || PropBarVM.Instance.bIsSendToPopHover)
                    {
                        return;
                    }

                    // The timer is stopped only here, so it keeps polling for as long as any hover
                    // flag stays set.
                    _propHideTimer.Stop();
                    if (null == _propPop)
                    {
                        _propPop = new DesPropPopup();
                    }
                    _propPop.IsOpen = false;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        private void HideSendWnd()
        {
            // Ensures the popup exists so the IsOpen check below cannot hit null.
            if (null == _propPop)
            {
                _propPop = new DesPropPopup();
            }
            if (_propPop.IsOpen)
            {
                _propPop.IsOpen = false;
            }
        }

        private void PropToolbarEntry_OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // WPF popups do not follow their owner window, so moves, resizes and state changes
                // of the main window close the card.
                var wnd = FXService.Instance.GetMainWnd();
                if (null != wnd)
                {
                    wnd.LocationChanged += MainWnd_LocationChanged;
                    wnd.StateChanged += MainWnd_StateChanged;
                    wnd.SizeChanged += MainWnd_SizeChanged;
                }

                // Gives the view model a hide action that dispatches to the UI thread, so it can
                // be invoked from any thread.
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

        private void OnOpenWeekStar(object sender, RoutedEventArgs e)
        {
            try
            {
                var msg = new ShowRecharge();
                msg.iMode = 12;
                msg.lPid = PropBarVM.Instance.Pid;
                // Unlike the mount button, this path checks no login before posting.
                MsgService.PostMsg(msg);

                var eventParams = new System.Collections.Generic.List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", PropBarVM.Instance.Pid.ToString()),
                    new Tuple<string, string>("game_id", PropBarVM.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", PropBarVM.Instance.RoomId.ToString())
                };
                // The three report parameters are read from the view model's current pid, game and
                // room.
                WelriTo.ReportEventWithPropParam("click/live_weekstar", "点击周星按钮", eventParams, "直播间", "周星");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var eventParams = new System.Collections.Generic.List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", PropBarVM.Instance.Pid.ToString()),
                    new Tuple<string, string>("game_id", PropBarVM.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", PropBarVM.Instance.RoomId.ToString())
                };
                WelriTo.ReportEventWithPropParam(
                                                            "click/live_mount",
                                                            "点击坐骑按钮",
                                                            eventParams,
                                                            "直播间",
                                                            "坐骑");

                // The click has already been reported by this point, so it is counted even when
                // the user is sent to log in instead.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                var msg = new ShowRecharge();
                msg.lPid = PropBarVM.Instance.Pid;
                msg.iMode = 6;
                MsgService.PostMsg(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void TabGift_OnClick(object sender, RoutedEventArgs e)
        {
            if (null != PropBarVM.Instance)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypeProp;
            }
        }

        private void TabPrivilege_OnClick(object sender, RoutedEventArgs e)
        {
            if (null != PropBarVM.Instance)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypePrivilegeProp;
            }
        }

        private void TabNoble_OnClick(object sender, RoutedEventArgs e)
        {
            if (null != PropBarVM.Instance)
            {
                PropBarVM.Instance.SelItemType = PropBarVM.PropItemType.TypeNobleProp;
            }
        }

        public void ResetPropPanel()
        {
            try
            {
                // Returns to the gift tab and scrolls all three prop lists back to the top.
                TabGift.IsChecked = true;
                PropScroll.ScrollToHome();
                NoblePropScroll.ScrollToHome();
                PrivilegePropScroll.ScrollToHome();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropPanelPopup_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (null != PropBarVM.Instance)
            {
                // NewValue is a boxed bool, so its string parses back to the same value. Panel
                // visibility is mirrored into IsPushPropPanelBtn, which the card uses to pick its
                // vertical offset.
                bool showRepeatBtn = bool.Parse(e.NewValue.ToString() ?? string.Empty);
                PropBarVM.Instance.IsPushPropPanelBtn = showRepeatBtn;
            }
        }
    }
}
