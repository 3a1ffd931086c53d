/*
 * Toolbar entry that opens the prop panel popup while its button is pressed. The popup is built on
 * the first press, anchored above GiftBtn, and reused afterwards. OnClickDown opens it, OnClickUp
 * closes it, and the view model's PropPanelPopupVisible event can also close it. The constructor
 * registers the entry with PropBarVM, which lets outside code call ResetPropPanel; that call does
 * nothing before the first press. The week-star button posts a ShowRecharge message and reports
 * the click.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI;
using VelreNex.WelriVo;
using Zenterix.PropModule.ViewModel;

namespace Zenterix.PropModule.Module.PropView
{
    public partial class PropToolbarEntry
    {
        /// <summary>
        /// Stays null until the first press, so the close paths and ResetPropPanel all check for
        /// null.
        /// </summary>
        private PropPanelPopup _propPopPanel = null;

        public PropToolbarEntry()
        {
            this.InitializeComponent();
            this.DataContext = PropBarVM.Instance;
            // The most recently constructed entry replaces any earlier one in the view model.
            PropBarVM.Instance.PropEntry = this;

            var vm = PropBarVM.Instance;
            vm.PropPanelPopupVisible += OnPropPanelPopupVisible;
        }

        private void OnPropPanelPopupVisible(bool obj)
        {
            // Only a false value is handled; true never opens the popup, which opens only through
            // a button press.
            if (!obj)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    // The hover state is cleared before closing, so the manager no longer treats
                    // the popup as hovered.
                    DesPropPopupManager.Instance.SetIsPropPopupHover(false);
                    if (_propPopPanel != null)
                    {
                        _propPopPanel.IsOpen = false;
                    }
                });
            }
        }
        
        private void OnClickDown(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_propPopPanel == null)
                {
                    // The popup is placed above GiftBtn and then shifted 214 px left and 10 px up
                    // from that spot.
                    _propPopPanel = new PropPanelPopup
                    {
                        PlacementTarget = GiftBtn,
                        HorizontalOffset = -214,
                        VerticalOffset = -10,
                        Placement = System.Windows.Controls.Primitives.PlacementMode.Top,
                    };
                }

                _propPopPanel.IsOpen = true;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void OnClickUp(object sender, RoutedEventArgs e)
        {
            if (_propPopPanel != null) _propPopPanel.IsOpen = false;
        }

        private void OnOpenWeekStar(object sender, RoutedEventArgs e)
        {
            try
            {
                // Posts ShowRecharge carrying the view model's Pid; the mode value is passed
                // through as given.
                var showRecharge = new ShowRecharge
                {
                    iMode = 12,
                    lPid = PropBarVM.Instance.Pid
                };
                MsgService.PostMsg(showRecharge);
                
                // Report parameters are read from the view model at click time: anchor Pid,
                // current game id and room id.
                List<Tuple<string, string>> tuples = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("anchor_uid", PropBarVM.Instance.Pid.ToString()),
                    new Tuple<string, string>("game_id", PropBarVM.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", PropBarVM.Instance.RoomId.ToString()),
                };
                
                WelriTo.ReportEventWithPropParam("click/live_weekstar", "点击周星按钮", tuples, "直播间", "周星");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
        
        public void ResetPropPanel()
        {
            _propPopPanel?.ResetPropPanel();
        }
    }
}
