/*
 * A strip of match-room buttons bound to the SwitchMatchVm singleton. The arrow buttons scroll it
 * by moving the left margin of its content one page width at a time, within limits, and then
 * refresh which arrows are visible. Clicking a room button switches to that room and reports the
 * click on the message bus.
 */
using Zenterix.LiveInfoContainer.Ui;
using Zenterix.LiveInfoContainer.ViewModel;
using Zenterix.MessageBus;
using MsgBus;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.LiveInfoContainer {
    /// <summary>
    /// Interaction logic for SwitchMatchRoom.xaml
    /// </summary>
    public partial class SwitchMatchRoom : UserControl {
        public SwitchMatchRoom() {
            InitializeComponent();
            DataContext = SwitchMatchVm.Instance();
        }
        private void Left_Button_Click(object sender, RoutedEventArgs e) {
            ScrollLeft();
        }
        private void Right_Button_Click(object sender, RoutedEventArgs e) {
            ScrollRight();
        }
        private void MathRoomButton_Click(object sender, RoutedEventArgs e) {
            try
            {
                MatchRoomButton button = sender as MatchRoomButton;
                // Each button carries its presenter info in Tag. Only a uid greater than zero
                // switches rooms; a wrong sender type or a null Tag throws, and the catch swallows
                // it.
                ZENTERIX.LMPresenterInfo info = button.Tag as ZENTERIX.LMPresenterInfo;
                if (info.lUid > 0) {
                    CenterInfo.Instance().SwitchRoom(info.lUid, info.lChannelId, info.lSubChannelId, "");
                    CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LiveRoom/LiveAisle" });
                }
            }
            catch
            {
            }

        }
        private void ScrollRight() {
            double width = SwitchMatchVm.Instance().GetPageWidth();
            double leftMargin = SwitchMatchVm.Instance().ScrollMargin.Left;
            double max = SwitchMatchVm.Instance().GetExtentWidth();
            // Moves the content left by one page, but not past the point where the last page sits
            // flush right. With width 300 and extent 1000: 0 becomes -300, then -600, then
            // max(-900, -700) = -700.
            leftMargin = Math.Max(leftMargin - width, width - max);
            SwitchMatchVm.Instance().ScrollMargin = new System.Windows.Thickness(leftMargin, 0, 0, 0);
            SwitchMatchVm.Instance().UpdateBtnVisible();
        }
        private void ScrollLeft() {
            double width = SwitchMatchVm.Instance().GetPageWidth();
            double leftMargin = SwitchMatchVm.Instance().ScrollMargin.Left;
            // Moves the content back by one page, but never past 0. Starting at -700, the margin
            // becomes -400, then -100, then 0.
            leftMargin = Math.Min(leftMargin + width, 0);
            SwitchMatchVm.Instance().ScrollMargin = new System.Windows.Thickness(leftMargin, 0, 0, 0);
            SwitchMatchVm.Instance().UpdateBtnVisible();
        }
    }
}
