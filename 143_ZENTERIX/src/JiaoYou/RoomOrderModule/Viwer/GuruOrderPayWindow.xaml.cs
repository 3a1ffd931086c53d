/*
 * Pay dialog for the guru currently selected in GuruInfosManagerVM. It binds once to
 * CurrentGuruInfo at construction, so later selection changes do not rebind it. The order count
 * box accepts only keystrokes that keep the text a whole number from 1 to 999, and clipboard
 * commands on it are blocked. The order button passes the owner window and the current skill to
 * the guru's order command. CloseWndWithParam lets callers close this dialog and, if asked, its
 * owner.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Command;
using Zenterix.JiaoYouOrder.ViewModel;
using Zenterix.JiaoYouOrder.UI;
using Zenterix.JiaoYou.RoomOrderModule.ViewModel;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// GuruOrderPayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderPayWindow : Window
    {
        public GuruOrderPayWindow()
        {
            DataContext = GuruInfosManagerVM.Instance().CurrentGuruInfo;
            InitializeComponent();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {

            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ListBoxItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        // 只允许输入数字
        private void OrderCount_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("^[0-9]*$");
            bool alreadyMatch = regex.IsMatch(e.Text);
            // The candidate value is the existing text with the typed text appended. For example,
            // "99" + "9" gives 999 and is allowed, while "999" + "0" gives 9990 and "" + "0" gives
            // 0, and both are rejected.
            int iCount = 999;
            bool bTryParseRet = int.TryParse(OrderCountText.Text + e.Text, out iCount);

            if (!bTryParseRet || iCount < 1 || iCount > 999 || !alreadyMatch)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void OrderCount_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Blocking copy, cut and paste keeps pasted text from skipping the per-keystroke check
            // above.
            if ((e.Command == ApplicationCommands.Copy) || (e.Command == ApplicationCommands.Cut) || (e.Command == ApplicationCommands.Paste))
            {
                e.Handled = true;
            }
        }

        private void OnOrderBtnClicked(object sender, RoutedEventArgs e)
        {
            object[] aArgs = new object[]
            {
                Owner,
                GuruInfosManagerVM.Instance().CurrentGuruInfo.CurrentSkill
            };
            GuruInfosManagerVM.Instance().CurrentGuruInfo.OnOrderClickedCommand?.Execute(aArgs);
        }

        public void CloseWndWithParam(bool bCloseParant)
        {
            Close();

            if (bCloseParant)
            {
                // The main window is never closed here, even when it is the owner and closing the
                // parent was requested.
                if (Owner != null && Owner != Application.Current.MainWindow)
                {
                    Owner.Close();
                }
            }
        }

        private void OrderCountText_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Applies the same digit and 1 to 999 test to the whole text after a change, and
            // records the result in e.Handled.
            Regex regex = new Regex("^[0-9]*$");
            bool alreadyMatch = regex.IsMatch(OrderCountText.Text);
            int iCount = 999;
            bool bTryParseRet = int.TryParse(OrderCountText.Text, out iCount);

            if (!bTryParseRet || iCount < 1 || iCount > 999 || !alreadyMatch)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
    }
}
