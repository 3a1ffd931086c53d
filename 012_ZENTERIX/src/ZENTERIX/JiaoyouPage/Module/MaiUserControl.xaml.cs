/*
 * Hosts the ordinary meeting seats as a lazily created single control that SetContainer moves into
 * a caller's Grid. It empties the old parent Grid when it moves and joins only an empty target. A
 * right-click on a seat button opens the seat management popup for that button's StatItem as a
 * normal seat, under the same room and seat gate as the boss seat. Hovering an occupied seat opens
 * the shared hover popup, and leaving stops its timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.LocalUI;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.ViewModel;

namespace Zenterix.JiaoyouPage.Module
{
    public partial class MaiUserControl : UserControl
    {
        private static System.Lazy<MaiUserControl> lazyInstance = new System.Lazy<MaiUserControl>(() => new MaiUserControl());
        public static MaiUserControl Instance
        {
            get
            {
                return lazyInstance.Value;
            }
        }
        public MaiUserControl()
        {
            InitializeComponent();
        }

        //Ele:需要动态添加到gr中
        public void SetContainer(Grid gr)
        {
            try
            {
                // Moving to another Grid empties the previous parent completely, then the control
                // joins gr only when gr has no children.
                if (this.Parent != null && this.Parent != gr)
                {
                    (this.Parent as Grid)?.Children.Clear();
                }

                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
            }
            catch
            {
            }
        }

        private void MeetSeatButton_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                var vm = JiaoyouVM.Instance;
                // Without a management action, only the reception seat in an OD room gets past
                // this point; everyone else returns.
                if (vm.bHasMgrAction == false)
                {
                    if ((vm.eRoomType == JiaoyouVM.RoomType.TYPE_ODRoom && vm.iMySeatType != ZENTERIX.MFSeatType.MFSeat_RECEPTION) ||
                        vm.eRoomType != JiaoyouVM.RoomType.TYPE_ODRoom)
                    {
                        return;
                    }
                }

                // Only a MeetSeatButton with a StatItem in Tag opens the popup. Unlike hover, an
                // empty seat (bIsHas false) still opens it here.
                var btn = sender as MeetSeatButton;
                if (btn == null)
                {
                    return;
                }

                var statItem = btn.Tag as StatItem;
                if (statItem == null)
                {
                    return;
                }

                vm.ShowMeetingSeatMgrPopup(statItem, ZENTERIX.MFSeatType.MFSeat_NORNAL);
            }
            catch
            {
            }
        }

        private void MeetSeatBtn_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                var btn = sender as Button;
                if (btn == null)
                {
                    return;
                }
                var statItem = btn.Tag as StatItem;
                if (statItem == null || statItem.bIsHas == false)
                {
                    return;
                }

                // Your own seat is skipped only when its iIconLevel is 0 or below; at level 1 or
                // more the popup still opens for yourself. No sign-in check is made here.
                if (statItem.iIconLevel <= 0 && BelvaTra.FXService.Instance.lUid == statItem.lUid)
                {
                    return;
                }

                JiaoyouVM.Instance.ShowHoverPopUp(btn, statItem, false);
            }
            catch (Exception ex)
            {
                // Hover failures are logged with the exception message, not swallowed.
                LogHelper.LogError("异常:" + ex.Message);
            }
        }


        private void MeetSeatBtn_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                JiaoyouVM.Instance.HoverTimerStop();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("异常:" + ex.Message);
            }
        }
    }
}
