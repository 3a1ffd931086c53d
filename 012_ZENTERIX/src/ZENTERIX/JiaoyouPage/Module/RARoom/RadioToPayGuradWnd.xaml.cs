/*
 * A window that offers the guard and high guard options. UpdateUI picks the checked tab and
 * switches each pair of buttons according to a state number. The buttons then either send a
 * seat-apply meeting action for the logged in uid through JiaoyouVM, post a recharge message for
 * the reception seat holder, or simply close. Every handler except the plain close button swallows
 * exceptions, and the action handlers close the window after acting.
 */
using System.Windows;
using System.Windows.Controls;
using ZENTERIX;
using BelvaTra;
using BelvaTra.MsgBus;
using System.Windows.Input;
using Zenterix.JiaoyouPage.ViewModel;
using Wup.Jce;
using VelreNex.WelriVo;

namespace Zenterix.JiaoyouPage.Module.RARoom
{
    /// <summary>
    /// RadioToPayGuradWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RadioToPayGuradWnd : Window
    {
        #region Method

        public RadioToPayGuradWnd()
        {
            this.InitializeComponent();
        }

        public void UpdateUI(bool bHigh, int iGuradState)
        {
            try
            {
                // The two tabs are set as opposites, so exactly one is checked.
                GuradBtn.IsChecked = !bHigh;
                HighGuradBtn.IsChecked = bHigh;
                // Tracing the states: at 0 both plain buttons show and recharge is hidden. At 1
                // the guard pair switches to its apply button, while the high guard pair and
                // recharge stay as at 0. At 2 both apply buttons and the recharge grid show. A
                // negative state behaves like 0.
                btnToGuard.Visibility = iGuradState > 0 ? Visibility.Collapsed : Visibility.Visible;
                btnToGuardMaixu.Visibility = iGuradState > 0 ? Visibility.Visible : Visibility.Collapsed;

                btnToHighGuard.Visibility = (iGuradState == 2) ? Visibility.Collapsed : Visibility.Visible;
                btnToHighGuardMaixu.Visibility = (iGuradState == 2) ? Visibility.Visible : Visibility.Collapsed;

                gdRechargeGurad.Visibility = ((iGuradState == 2) ? Visibility.Visible : Visibility.Collapsed);
            }
            catch
            {
            }
        }

        #endregion

        #region Event

        private void TitleGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Double clicks are ignored. DragMove is only called while the button is pressed,
                // because WPF's DragMove throws when the left button is up.
                if (e.ClickCount != 2 && e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void ToGuradMaixuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ELiveMeetingAction enumAction = ELiveMeetingAction.LIVEMEETING_APPLY_GUARD_SEAT;
                // The logged in user's uid is the subject of the request. The window closes as
                // soon as the call returns and does not wait for any reply.
                JiaoyouVM.Instance.FetchMeetingActionReq(enumAction, FXService.Instance.lUid, -1);
                this.Close();
            }
            catch
            {
            }
        }

        private void ToGuardClickBtn(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ToHighGuardClickBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM vm = JiaoyouVM.Instance;
                // A recharge message goes out only when the reception seat is occupied, with the
                // holder's uid as lPid. The window closes whether or not a message was posted.
                if (vm.ReceptionSeat.bIsHas == true)
                {
                    VelreNex.WelriVo.ShowRecharge recharge = new VelreNex.WelriVo.ShowRecharge();
                    recharge.iMode = 3;
                    recharge.lPid = vm.ReceptionSeat.lUid;
                    MsgService.PostMsg(recharge);
                }
                this.Close();
            }
            catch
            {
            }
        }

        private void ToHighGuardMaixuClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // This mirrors ToGuradMaixuClick but uses the high guard seat action.
                ELiveMeetingAction enumAction = ELiveMeetingAction.LIVEMEETING_APPLY_HIGHGUARD_SEAT;
                JiaoyouVM.Instance.FetchMeetingActionReq(enumAction, FXService.Instance.lUid, -1);
                this.Close();
            }
            catch
            {

            }
        }

        #endregion

    }
}
