/*
 * Code-behind for a reusable window that sends a chosen prop as a gift. The singleton SendPropVm
 * is shared as DataContext and receives the send request. The view model reports counts back
 * through ActUpdateSendGiftNumber. The count box accepts only digit and editing keys, and each
 * change recomputes the two bean costs from the PropsItem stored in the box's Tag. Each time the
 * window becomes visible, the user list is pulled again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using ZENTERIX;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.ViewModel;
using BelvaTra;
using BelvaTra.MsgBox;

namespace Zenterix.PropModule
{
    /// <summary>
    /// SendPropWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SendPropWnd : Window
    {
        public SendPropWnd()
        {
            InitializeComponent();
            DataContext = SendPropVm.Instance;
            // Plain assignment, so only the most recently constructed window receives the view
            // model's count updates.
            SendPropVm.Instance.ActUpdateSendGiftNumber = DoUpdateSendGiftNumber;
        }

        private void DoUpdateSendGiftNumber(int iCount)
        {
            // WPF controls may only be touched on their UI thread, so the update is routed through
            // the UI helper.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    propNumber.Text = iCount.ToString();
                }
                catch
                {
                }
            });
        }
        private void CloseBtn_OnClick(object sender, RoutedEventArgs e)
        {
            // Hiding rather than closing keeps the instance alive for ShowWindow, since a closed
            // WPF window cannot be shown again.
            Hide();
        }

        public void ShowWindow(UIPropItem item)
        {
            SendPropVm.Instance.IconUrl = item.sIconUrl;
            SendPropVm.Instance.PropertyItem = item.propertyItem;
            // Setting "0" and then "1" guarantees a real text change, so TextChanged fires and the
            // costs are recomputed even if the box already held "1".
            propNumber.Text = "0";
            propNumber.Text = "1";
            Show();
        }

        private void PropNumber_OnTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // An empty box counts as 0, so both cost fields show 0.
                uint i = 0;
                if(propNumber.Text.Length>0)
                {
                    // Non-digit text or a value above the uint range throws, and the catch leaves
                    // the costs unchanged.
                    i = System.Convert.ToUInt32(propNumber.Text);
                }

                // Counts of 100000 or more leave the previous cost texts in place.
                if (i >= 100000)
                {
                    return;
                }

                if (!(sender is FrameworkElement obj) || !(obj.Tag is ZENTERIX.PropsItem item))
                {
                    return;
                }
                // For example, a count of 5 with iPropsWhiteBean 20 shows "100".
                txWhiteBean.Text = (item.iPropsWhiteBean * i).ToString();
                txGreenBean.Text = (item.iPropsGreenBean * i).ToString();
            }
            catch
            {
                // ignored
            }
        }

        private void PropNumber_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                // Allows numpad digits, top-row digits without Shift, Backspace, Delete, Left and
                // Right; any other key is swallowed before it reaches the box.
                if ((e.Key >= System.Windows.Input.Key.NumPad0 && e.Key <= System.Windows.Input.Key.NumPad9) 
                    || (e.Key >= System.Windows.Input.Key.D0 && e.Key <= System.Windows.Input.Key.D9
                        && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift)
                        && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
                   || e.Key == System.Windows.Input.Key.Back
                   || e.Key == System.Windows.Input.Key.Delete
                   || e.Key == System.Windows.Input.Key.Left
                   || e.Key == System.Windows.Input.Key.Right)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch
            {
                //ignored
            }
        }

        private void PropNumber_OnPreviewMouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Marks the right-button release as handled so it does not reach the text box.
                e.Handled = true;
            }
            catch
            {
               
            }
        }

        private void SendBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(sender is FrameworkElement ele) || !(ele.Tag is ZENTERIX.PropsItem tag))
                {
                    return;
                }

                // An empty count shows an error message instead of sending.
                if (propNumber.Text.Length == 0)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption {MsgText = "道具数量输入错误，请重新输入！",CancelVisible = false});
                    return;
                }

                // A count too large for int throws here, and the catch silently drops the send.
                int i = int.Parse(propNumber.Text.ToString());
                
                // The send button's top-left corner in screen coordinates is passed to the view
                // model along with the count and item.
                var pt = SendBtn.PointToScreen(new System.Windows.Point(0, 0));
                SendPropVm.Instance.SendGift(i, tag, pt);
            }
            catch
            {
                // ignored
            }
        }

        private void PropNumItem_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!(sender is FrameworkElement ele))
                {
                    return;
                }

                // The button's Tag holds a preset count; a null Tag throws on ToString and is
                // caught. Only values from 1 to 99999 are applied.
                int num = int.Parse(ele.Tag.ToString() ?? string.Empty);
                if (num > 0 && num < 100000)
                {
                    propNumber.Text = num.ToString();
                }
            }
            catch
            {
                
            }
        }

        private void SendPropWnd_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so its text parses back to true or false; only
                // becoming visible triggers the refresh.
                bool bVisible = bool.Parse(e.NewValue.ToString() ?? "false");
                if (bVisible)
                {
                    SendPropVm.Instance.PullJiaoYouUserList();
                }
            }
            catch
            {
            }
        }
    }
}
