/*
 * Code-behind for a borderless order-payment dialog bound to the current guru info held by the
 * GuruInfosManagerVM singleton. The title bar drags the window, and the order-count box takes only
 * keyboard-typed whole numbers from 1 to 999. The order button forwards the click to that info's
 * command with the owner window and current skill, and CloseWndWithParam closes this dialog and
 * optionally its owner.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    /// <summary>
    /// GuruOrderPayWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruOrderPayWindow : Window
    {
        public GuruOrderPayWindow()
        {
            
            // The data context is set before InitializeComponent so bindings resolve against the
            // current guru info while the XAML loads.
            this.DataContext = GuruInfosManagerVM.Instance.CurrentGuruInfo;
            InitializeComponent();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ListBoxItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled keeps an enclosing ScrollViewer from scrolling to an
            // item when it is focused or selected.
            e.Handled = true;
        }

        private void OrderCount_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
           
            Regex regex = new Regex("^[0-9]*$");
            var match = regex.IsMatch(e.Text);
            int temp_num = 999;
            // The candidate is the current text with the new input appended: with "99" in the box,
            // typing "9" gives 999 and passes, but another "9" gives 9999 and is rejected; an
            // empty box plus "0" gives 0, below 1, so a leading zero can't be typed.
            if (!int.TryParse(OrderCountText.Text + e.Text,out temp_num) ||  temp_num<1 || temp_num>999 || !match )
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
            // Blocking clipboard commands keeps text from entering without passing the
            // per-keystroke check above.
            if (e.Command == System.Windows.Input.ApplicationCommands.Copy ||
                e.Command == System.Windows.Input.ApplicationCommands.Cut ||
                e.Command == System.Windows.Input.ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        private void OnOrderBtnClicked(object sender, RoutedEventArgs e)
        {
            // The command receives a two-item array: the owner window first, then the current
            // skill.
            object[] param = new object[] {this.Owner , GuruInfosManagerVM.Instance.CurrentGuruInfo.CurrentSkill};
            GuruInfosManagerVM.Instance.CurrentGuruInfo.OnOrderClickedCommand?.Execute(param);
            
        }

        public void CloseWndWithParam(bool bCloseParant)
        {
            this.Close();
            if (bCloseParant)
            {
                // The owner is closed only when it exists and is not the application's main
                // window.
                if (this.Owner != null && this.Owner != System.Windows.Application.Current.MainWindow)
                {
                    this.Owner.Close();
                }
            }
        }

        private void OrderCountText_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            Regex regex = new Regex("^[0-9]*$");
            var match = regex.IsMatch(OrderCountText.Text);
            int temp_num = 999;
            if (!int.TryParse(OrderCountText.Text, out temp_num) || temp_num  < 1 || temp_num  > 999 || !match )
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
