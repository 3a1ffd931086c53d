/*
 * Collects the terms for a signing invitation: a duration chosen in TimeCbx, a share percentage
 * typed into PercentTB, and an invitation message. InitWnd must run first with the guild id, two
 * ids, and the window that will own the next step. On OK the inputs are checked, this window
 * closes, and a modal SignSureWnd receives all six values. Invalid input shows a modal tip instead
 * and keeps the window open.
 */
using Zenterix.Association.ViewModel;
using BelvaTra;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// SignInvitationWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SignInvitationWnd : System.Windows.Window
    {
        /// <summary>
        /// A GuildId of zero or less makes OK do nothing, so a window that was never given a guild
        /// cannot proceed.
        /// </summary>
        private long GuildId;
        private long PYYid;
        private string sHuysId = "";

        /// <summary>
        /// Owner for the follow-up SignSureWnd, needed because this window is already closed when
        /// that one opens.
        /// </summary>
        private Window AssoWnd;

        public SignInvitationWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true; 
        }

        public void InitWnd(long guildId, long yyId, string zenterixId, Window parentWnd)
        {
            try
            {
                GuildId = guildId;
                PYYid = yyId;
                sHuysId = zenterixId;
                AssoWnd = parentWnd;
            }
            catch(Exception ex)
            {

            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Lets the user drag the window by any left press; DragMove only works while the
            // button is down.
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the id passed to InitWnd once the window has loaded.
                IdLabel.Content = sHuysId;
            }
            catch (Exception ex)
            {

            }
        }

        private void KnowZenterixBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the policy page in the default browser; UseShellExecute is needed for a
                // web address to be handed to the shell.
                ProcessStartInfo processInfo = new ProcessStartInfo("http://blog.live-platform.example/policy/535");
                processInfo.UseShellExecute = true;
                Process.Start(processInfo);
            }
            catch(Exception ex)
            {

            }
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if(GuildId <= 0)
                { 
                    return;
                }

                int signMonth = GetSignMonthTime();
                int signPercent = GetOwPercent();
                // -1 means the box is empty. Text that is not a number comes back as 0 and fails
                // the 10–30 range check, so "5" and "abc" both get the range message.
                if(signPercent == -1)
                {
                    ShowTipWnd("请输入提成！");
                    return;
                }

                if (signPercent < 10 || signPercent > 30)
                {
                    ShowTipWnd("提成输入错误，请输入10-30整数！");
                    return;
                }

                string inviteInfo = InfoTB.Text.Trim();
                if(string.IsNullOrEmpty(inviteInfo))
                {
                    ShowTipWnd("请输入邀请信息！");
                    return;
                }

                // This window closes before the confirmation opens, so SignSureWnd is owned by
                // AssoWnd rather than by this window.
                this.Close();
                SignSureWnd sureWnd = new SignSureWnd();
                sureWnd.Owner = AssoWnd;
                sureWnd.InitWnd(GuildId, PYYid, sHuysId, signMonth, signPercent, inviteInfo);
                sureWnd.ShowDialog();
            }
            catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Maps the TimeCbx index to months: 0 gives 12, 1 gives 9, 2 gives 6 and 3 gives 3. No
        /// selection (-1) or any other index falls back to 12.
        /// </summary>
        private int GetSignMonthTime()
        {
            try
            {
                int selectInd = TimeCbx.SelectedIndex;
                if (selectInd == 0)
                {
                    return 12;
                }

                if (selectInd == 1)
                {
                    return 9;
                }

                if (selectInd == 2)
                {
                    return 6;
                }

                if (selectInd == 3)
                {
                    return 3;
                }
            }
            catch(Exception ex)
            {

            }

            return 12;
        }

        /// <summary>
        /// Returns -1 for empty text and 0 when Int32.TryParse fails, as with letters or an
        /// overflow such as "99999999999". Otherwise it returns the parsed value, which may lie
        /// outside 10–30 for the caller to reject.
        /// </summary>
        private int GetOwPercent()
        {
            try
            {
                string strPercent = PercentTB.Text.Trim();
                if(string.IsNullOrEmpty(strPercent))
                {
                    return -1;
                }

                int percent = 0;
                bool isSuccess = Int32.TryParse(strPercent, out percent);
                if(!isSuccess)
                {
                    return 0;
                }

                return percent;
            }
            catch(Exception ex)
            {

            }

            return 0;
        }

        private void PercentTB_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Allows keypad digits, top-row digits without Shift (Shift plus a digit types a
                // symbol), Delete, Backspace and the left and right arrows. Any other key is
                // marked handled, so it never reaches the box.
                if (((int)e.Key >= (int)Key.NumPad0 && (int)e.Key <= (int)Key.NumPad9) ||
                    (((int)e.Key >= (int)Key.D0 && (int)e.Key <= (int)Key.D9) && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Left || e.Key == Key.Right)
                {
                    e.Handled = false;
                    return;
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            catch
            {

            }
        }

        private void ComboxEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles the duration drop-down open or closed.
                TimeCbx.IsDropDownOpen = !TimeCbx.IsDropDownOpen;
            }
            catch (Exception ex)
            {

            }
        }

        private void ShowTipWnd(string msg)
        {
            try
            {
                // A modal tip owned by this window. ShowDialog blocks the caller until the tip is
                // dismissed, so OkBtn_Click returns only afterwards.
                AutoResizeTipWnd tipWnd = new AutoResizeTipWnd();
                tipWnd.Owner = Window.GetWindow(this);
                tipWnd.InitWnd(msg);
                tipWnd.ShowDialog();
            }
            catch (Exception ex)
            {

            }
        }
    }
}
