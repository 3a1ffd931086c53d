/*
 * Shows the boss seat as a lazily created single control that SetContainer moves into whichever
 * Grid a page supplies. Right-clicking the seat opens the seat management popup for
 * JiaoyouVM.BossStat, but only for users that the view model's room type, seat type and management
 * flag allow. Hovering shows a user popup for an occupied seat that is not the signed-in user's,
 * and leaving stops the hover timer.
 */
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ZENTERIX;
using BelvaTra;
using BelvaTra.UI;
using Wup;

namespace Zenterix.JiaoyouPage.Module
{
    public partial class BossUserControl : UserControl
    {
        private static System.Lazy<BossUserControl> lazyInstance = new System.Lazy<BossUserControl>(() => new BossUserControl());
        public static BossUserControl Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        public BossUserControl()
        {
            this.InitializeComponent();
        }

        //Ele:需要动态添加到gr中
        public void SetContainer(Grid gr)
        {
            try
            {
                // When the control sits in another Grid, that whole Grid is emptied, siblings
                // included, so the control is free to be added to the new one.
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }

                // The control is added only to an empty Grid; when gr is already the parent, its
                // count is at least 1, so nothing is added twice.
                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch
            {
            }
        }

        private void BossSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var vm = JiaoyouVM.Instance;
                // Without a management action, the guard passes only in an OD room where the
                // user's own seat is the reception seat; every other combination returns.
                if (vm.bHasMgrAction == false)
                {
                    if ((vm.eRoomType == JiaoyouVM.RoomType.TYPE_ODRoom && vm.iMySeatType != ZENTERIX.MFSeatType.MFSeat_RECEPTION) ||
                        vm.eRoomType != JiaoyouVM.RoomType.TYPE_ODRoom)
                    {
                        return;
                    }
                }
                vm.ShowMeetingSeatMgrPopup(vm.BossStat, ZENTERIX.MFSeatType.MFSeat_BOSS);
            }
            catch
            {
            }
        }


        private void BossSeat_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null)
            {
                return;
            }
            // Each seat button carries its StatItem in Tag; bIsHas false means the seat is empty,
            // so no popup is shown.
            var statItem = btn.Tag as StatItem;
            if (statItem == null || statItem.bIsHas == false)
            {
                return;
            }
            // While signed in, hovering over your own seat shows nothing.
            if (FXService.Instance.bLogined && FXService.Instance.lUid == statItem.lUid)
            {
                return;
            }

            JiaoyouVM.Instance.ShowHoverPopUp(btn, statItem, false);
        }

        private void BossSeat_OnMouseLeave(object sender, MouseEventArgs e)
        {
           JiaoyouVM.Instance.HoverTimerStop();
        }

    }
}
