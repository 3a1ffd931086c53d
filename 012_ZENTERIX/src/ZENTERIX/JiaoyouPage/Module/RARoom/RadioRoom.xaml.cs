/*
 * A guard seat panel that passes mouse events on its seat buttons to the shared JiaoyouVM. It is
 * also available through a lazily created shared instance. A right click opens the seat management
 * popup for the high guard or guard seat, but only while the view model reports a management
 * action. Hovering over an occupied seat held by someone other than the logged in user shows a
 * hover popup. Leaving a guard button stops the view model's hover timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.MsgBus;
using System.Windows.Controls.Primitives;
using Zenterix.JiaoyouPage.ViewModel;
using ZENTERIX;
using BelvaTra;
using Zenterix.JiaoyouPage.Model;

namespace Zenterix.JiaoyouPage.Module.RARoom
{
    public partial class RadioRoom : UserControl
    {
        #region Property

        /// <summary>
        /// Lazy&lt;T&gt; builds the control on the first read of Instance. The constructor stays
        /// public, so other instances can still be created.
        /// </summary>
        private static Lazy<RadioRoom> lazyInstance = new Lazy<RadioRoom>(
            () =>
            {
                return new RadioRoom();
            });

        public static RadioRoom Instance => lazyInstance.Value;

        #endregion

        #region Method

        public RadioRoom()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event

        private void HighGuardSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var vm = JiaoyouVM.Instance;
            // Without a management action the right click does nothing.
            if (!vm.bHasMgrAction)
            {
                return;
            }
            vm.ShowMeetingSeatMgrPopup(vm.HighGuardSeat, MFSeatType.MFSeat_HIGHGUARD);
        }

        private void GuardSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var vm = JiaoyouVM.Instance;
            if (!vm.bHasMgrAction)
            {
                return;
            }
            vm.ShowMeetingSeatMgrPopup(vm.GuardSeat, MFSeatType.MFSeat_GUARD);

        }
        private void Gurad_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) return;
            var item = btn.Tag as StatItem;
            // The seat data comes from the button's Tag. A missing item or an empty seat (bIsHas
            // false) gets no popup.
            if (item == null || item.bIsHas == false) return;
            // The user's own seat is skipped, but the uid comparison only counts while logged in.
            if (FXService.Instance.bLogined && FXService.Instance.lUid == item.lUid) return; //Own
            JiaoyouVM.Instance.ShowHoverPopUp(btn, item, true);
        }

        private void Guard_OnMouseLeave(object sender, MouseEventArgs e)
        {
            var vm = JiaoyouVM.Instance;
            vm.HoverTimerStop();
        }

        #endregion
    }
}
