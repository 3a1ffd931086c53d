/*
 * A lazily created shared reception-seat panel that SetContainer places in a host grid like the
 * other panels. Right-clicking the reception seat opens the seat-management popup through the view
 * model, subject to a permission check. Hovering over an occupied seat starts the view model's
 * hover popup, and leaving the seat stops its timer.
 */
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Wup.Jce;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// ReceptionUserControl.xaml 的交互逻辑
    /// </summary>
    public partial class ReceptionUserControl
    {
        #region 单实例
        static public ReceptionUserControl Instance => lazyInstance.Value;
        private static readonly Lazy<ReceptionUserControl> lazyInstance = new Lazy<ReceptionUserControl>(() => new ReceptionUserControl());
        #endregion

        public ReceptionUserControl()
        {
            InitializeComponent();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }

                if (gr.Children.Count == 0) gr.Children.Add(this);
            }
            catch { }
        }

        private void ReceptionSeatButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var vm = JiaoyouVM.Instance;

                // Without bHasMgrAction, the popup opens only when the room is TYPE_ODRoom and the
                // current user sits in the reception seat; every other case returns.
                if (!vm.bHasMgrAction)
                {
                    if((vm.eRoomType == JiaoyouVM.RoomType.TYPE_ODRoom && vm.iMySeatType != ZENTERIX.MFSeatType.MFSeat_RECEPTION) ||
                        (vm.eRoomType != JiaoyouVM.RoomType.TYPE_ODRoom))
                    {
                        return; 
                    }
                }

                vm.ShowMeetingSeatMgrPopup(vm.ReceptionSeat, ZENTERIX.MFSeatType.MFSeat_RECEPTION);                
            }
            catch
            {
            }
        }

        private void RecSeat_OnMouseEnter(object sender, MouseEventArgs e)
        {
            var btn = sender as Button;
            if (btn == null) { return; }
            // The button's Tag must hold a StatItem for an occupied seat, or nothing happens.
            var si = btn.Tag as StatItem;
            if (si == null || !si.bIsHas) { return; }
            // The current user's own seat gets no hover popup while its iIconLevel is zero or
            // below.
            if (si.iIconLevel <= 0 && FXService.Instance.lUid == si.lUid)
            {
                return;
            }
            JiaoyouVM.Instance.ShowHoverPopUp(btn, si);
        }

        private void RecSeat_OnMouseLeave(object sender, MouseEventArgs e)
        {
            JiaoyouVM.Instance.HoverTimerStop();
        }
    }
}
