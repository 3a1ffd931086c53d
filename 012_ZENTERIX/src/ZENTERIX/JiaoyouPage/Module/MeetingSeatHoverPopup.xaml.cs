/*
 * Shows details of the hovered meeting seat with order, subscribe, level, pairing and stay-master
 * buttons. UpdateSeatInfo binds the popup to a seat's StatItem, while the pairing and stay-master
 * grids stay bound to JiaoyouVM, and the stay-master button itself reads the seat. On opening, the
 * popup records the hovered uid and asks the view model for subscription state. Every action runs
 * a view model command with the StatItem and then closes through HideHoverPop, which resets the
 * hovered uid to 0.
 */
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;


namespace Zenterix.JiaoyouPage.Module
{
    public partial class MeetingSeatHoverPopup
    {
        private JiaoyouVM vm;
        public MeetingSeatHoverPopup()
        {
            try
            {
                vm = JiaoyouVM.Instance;
                InitializeComponent();
                // These two grids bind to the view model instead of the seat, so their visibility
                // and state come from JiaoyouVM.
                ParingButtonGrid.DataContext = vm;
                StayMasterButtonGrid.DataContext = vm;
            }
            catch
            {
            }
        }

        public void UpdateSeatInfo(Model.StatItem seatInfo)
        {
            DataContext = seatInfo;
            ParingButtonGrid.DataContext = vm;
            StayMasterButtonGrid.DataContext = vm;
            // Set after the grid so this one button reads the seat's own stay state, such as
            // bMasterStayStat, not the view model.
            StayMasterButton.DataContext = seatInfo;
        }

        private void ToOrderBtn_OnClick(object sender, RoutedEventArgs e)
        {
            // Every command gets the current StatItem as its parameter. The ?. makes the click a
            // no-op when a command is unset, but the popup still closes.
            vm.PlaceOrderCommand?.Execute(DataContext);
            HideHoverPop();
        }

        private void DelSubscribe_OnClick(object sender, RoutedEventArgs e)
        {
            vm.MeetingSeatDelSubScribeCommand?.Execute(DataContext);
            HideHoverPop();
        }

        private void SubScribe_OnClick(object sender, RoutedEventArgs e)
        {
            vm.MeetingSeatSubScribeCommand?.Execute(DataContext);
            HideHoverPop();
        }

        private void MeetingSeatHoverPopup_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Entering the popup stops the view model's leave timer, which keeps the popup open
            // while the pointer moves from the seat onto it.
            vm.LeaveTimerStop();
        }

        private void MeetingSeatHoverPopup_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HideHoverPop();
        }

        private void MeetingSeatHoverPopup_OnOpened(object sender, EventArgs e)
        {
            var statItem = DataContext as Model.StatItem;
            if (statItem == null)
            {
                return;
            }

            // CurrentHoverUid is set before the subscribe fetch, and HideHoverPop resets it to 0
            // afterward.
            vm.CurrentHoverUid = statItem.lUid;
            vm.FetchUserSubscribeState(statItem);
        }

        private void HideHoverPop()
        {
            IsOpen = false;
            vm.CurrentHoverUid = 0;
        }

        private void Level_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm == null)
                {
                    return;
                }

                var btn = sender as FrameworkElement;
                // The screen position of the clicked element's top-left corner is stored before
                // the command runs, so the level view can be placed near the button.
                vm.itemPoint = btn.PointToScreen(new Point(0, 0));
                vm.LookLevelCommand?.Execute(DataContext);
                HideHoverPop();
            }
            catch
            {
            }
        }

        private void Paring_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var statItem = DataContext as Model.StatItem;
                if (statItem != null)
                {
                    long uid = statItem.lUid;
                    JiaoyouVM.Instance.ShowParingWindow(uid);
                    HideHoverPop();
                }
            }
            catch 
            {
            }
        }

        private void StayNormal_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // While a stay-state request is still loading, clicks are ignored so no second
                // toggle is sent.
                if (vm.bMasterStateLoading)
                {
                    return;
                }
                int buttonTpye = 0;//【按钮类型】 1进行暂留操作，0取消暂留状态
                

                var statItem = DataContext as Model.StatItem;
                if (statItem != null)
                {
                    // Toggles the stay state: a staying master goes back to normal and is reported
                    // as 0, otherwise the master is set to stay and reported as 1. The report's
                    // anchor_uid is the seat's uid.
                    if (statItem.bMasterStayStat)
                    {
                        buttonTpye = 0;
                        vm.SetOrderInvitationMasterState(ELiveOrderInvitationMasterState.SET_MASTER_STATE_NOMAL, statItem.lUid);
                    }
                    else
                    {
                        buttonTpye =1;
                        vm.SetOrderInvitationMasterState(ELiveOrderInvitationMasterState.SET_MASTER_STATE_STAY, statItem.lUid);
                    }
                    HideHoverPop();

                    //上报埋点-click/stay_god_button“点击暂留大神按钮”
                    WelriTo.ReportEventWithPropParam("click/stay_god_button", "点击暂留大神按钮",
                           new System.Collections.Generic.List<Tuple<string, string>>()
                           {
                         new Tuple<string, string>("anchor_uid", statItem.lUid.ToString()),
                         new Tuple<string, string>("button_type",buttonTpye.ToString()),
                           }, "交友陪玩直播间", "");
                }
            }
            catch
            {
            }
        }

    }
}
