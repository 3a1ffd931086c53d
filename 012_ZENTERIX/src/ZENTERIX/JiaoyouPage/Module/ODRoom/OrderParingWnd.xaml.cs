/*
 * Code-behind for the order pairing dialog, bound to the JiaoyouVM singleton. Closing only hides
 * the window, and ShowWnd resets the dialog state only when the view model says it is not already
 * showing. The round count box is kept between 1 and 9999 by a key filter, a text-change clamp and
 * the +/- buttons. Player and ability picks are written to the view model. The confirm button
 * checks the round and the boss/player uids before calling ReqParing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra;
using Zenterix.JiaoyouPage.LocalUI;
using Zenterix.JiaoyouPage.ViewModel;

namespace Zenterix.JiaoyouPage.Module.ODRoom
{
    /// <summary>
    /// OrderParingWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OrderParingWnd : Window
    {
        public OrderParingWnd()
        {
            // The DataContext is set before InitializeComponent, so the XAML bindings resolve
            // against JiaoyouVM as the controls are created.
            DataContext = JiaoyouVM.Instance;
            InitializeComponent();
            Closing += OnClosing;
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Cancelling the close keeps the window object alive so ShowWnd can show it again.
                // Clearing bParingWndShowing makes the next ShowWnd reload the player list and
                // reset the fields.
                e.Cancel = true;
                Hide();
                JiaoyouVM.Instance.bParingWndShowing = false;
                FXService.Instance.GetMainWnd().Activate();
            }
            catch (Exception ec)
            {                
            }
        }
        
        public void ShowWnd(long selectedUid)
        {
            try
            {
                Owner = FXService.Instance.GetMainWnd();
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // Show runs on every call, but the reset below runs only when bParingWndShowing is
                // false, so showing an open dialog again keeps its current inputs.
                Show();
                if (!JiaoyouVM.Instance.bParingWndShowing)
                {
                    JiaoyouVM.Instance.bParingWndShowing = true;
                    JiaoyouVM.Instance.LoadPlayersList(selectedUid);
                    // The requested view is applied once; afterwards the request falls back to
                    // Paring, except that Waiting stays requested for later openings.
                    JiaoyouVM.Instance.eParingViewMode = JiaoyouVM.Instance.ParingViewToShowNextTime;
                    if (JiaoyouVM.Instance.ParingViewToShowNextTime != ParingView.Waiting)
                    {
                        JiaoyouVM.Instance.ParingViewToShowNextTime = ParingView.Paring;
                    }
                    // Each fresh opening starts at round 1, and the lists scroll back to the top.
                    RoundTextBox.Text = "1";
                    PlayersScrollViewer?.ScrollToHome();
                    AbilitiesScroll?.ScrollToHome();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same hide-and-flag steps as OnClosing, so the dialog can be reopened and
                // re-initialised.
                Hide();
                JiaoyouVM.Instance.bParingWndShowing = false;
                FXService.Instance.GetMainWnd().Activate();
            }
            catch (Exception ec)
            {                
            }
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is only valid while the left button is down, so it is guarded by
                // ButtonState.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// Clamps the text after each edit: "12345" becomes "9999", and "0" becomes "1". A value
        /// too large for Int32, such as "99999999999", fails TryParse, is read as 0 and becomes
        /// "1". The rewritten text raises this handler again, but it is then in range, so the
        /// handler stops there.
        /// </summary>
        private void RoundTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (RoundTextBox.Text.Length!=0)
                {
                    Int32 iRound = 0;
                    Int32.TryParse(RoundTextBox.Text, out iRound);
                    if (iRound > 9999)
                    {
                        RoundTextBox.Text = "9999";
                    }
                    else if (iRound < 1)
                    {
                        RoundTextBox.Text = "1";
                    }
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        private void RoundTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Accepts only numpad digits, top-row digits without Shift (shifted they produce
                // symbols), Backspace, Delete and the left/right arrows. Any other key, including
                // Ctrl and V for pasting, is swallowed. An empty box is still possible and is
                // handled by the buttons.
                if ((e.Key>=Key.NumPad0&&e.Key<=Key.NumPad9)||
                    ((e.Key>=Key.D0&&e.Key<=Key.D9)&&!(Keyboard.IsKeyDown(Key.LeftShift))&&!(Keyboard.IsKeyDown(Key.RightShift)))||
                    (e.Key==Key.Back||e.Key==Key.Delete||e.Key==Key.Left||e.Key==Key.Right))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        private void RoundTextBox_OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Swallowing the right-button release keeps the text box context menu from
                // opening, which closes paste as a way in.
                e.Handled = true;
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// Decrement button: "1" gives 0, which is shown as "1"; an empty or unparsable box also
        /// becomes "1".
        /// </summary>
        private void FXLIconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (RoundTextBox.Text.Length!=0)
                {
                    Int32 iRound = 0;
                    Int32.TryParse(RoundTextBox.Text, out iRound);
                    iRound--;
                    if (iRound > 9999)
                    {
                        RoundTextBox.Text = "9999";
                    }
                    else if (iRound < 1)
                    {
                        RoundTextBox.Text = "1";
                    }
                    else
                    {
                        RoundTextBox.Text = iRound.ToString();
                    }
                }
                else
                {
                    RoundTextBox.Text = "1";
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        /// <summary>
        /// Increment button: "9999" gives 10000, which is capped back to "9999"; an empty box
        /// becomes "1".
        /// </summary>
        private void FXLIconButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                if (RoundTextBox.Text.Length!=0)
                {
                    Int32 iRound = 0;
                    Int32.TryParse(RoundTextBox.Text, out iRound);
                    iRound++;
                    if (iRound > 9999)
                    {
                        RoundTextBox.Text = "9999";
                    }
                    else if (iRound < 1)
                    {
                        RoundTextBox.Text = "1";
                    }
                    else
                    {
                        RoundTextBox.Text = iRound.ToString();
                    }
                }
                else
                {
                    RoundTextBox.Text = "1";
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        private void FXTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Int32 iRound = 0;
                if (RoundTextBox.Text.Length!=0)
                {
                    Int32.TryParse(RoundTextBox.Text, out iRound);
                    // Checked again here because the box can still hold an out-of-range value,
                    // such as an empty string that was never clamped.
                    if (iRound > 9999 || iRound < 1)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption()
                        {
                            MsgText = "请输入1~9999范围内的数字", OkContent = "好的",Icon = BelvaTra.MsgBox.IconType.Error, CancelVisible = false
                        });
                        return;
                    }
                    Int64 iBossUid = JiaoyouVM.Instance.BossStat.lUid;
                    Int64 iSoldierUid = JiaoyouVM.Instance.SelectedPlayer.lUid;
                    Int32 iAilibityId = JiaoyouVM.Instance.SelectedAbility.iAbilityId;
                    // The boss and the selected player must differ, and ReqParing is not sent when
                    // they are the same.
                    if (iBossUid==iSoldierUid)
                    {
                        BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption()
                        {
                            MsgText = "老板不能和自己配对哦～", OkContent = "好的",Icon = BelvaTra.MsgBox.IconType.Error, CancelVisible = false
                        });
                        return;
                    }
                    JiaoyouVM.Instance.ReqParing(iBossUid, iSoldierUid, iAilibityId, iRound);
                }
                else
                {
                    BelvaTra.MsgBox.MsgBoxService.ShowAsync(new BelvaTra.MsgBox.MsgBoxOption()
                    {
                        MsgText = "请输入1~9999范围内的数字", OkContent = "好的", Icon = BelvaTra.MsgBox.IconType.Error, CancelVisible = false
                    });
                }
            }
            catch (Exception e1)
            {
                
            }
            
        }

        private void RightIconTextButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the player picker; Button_Click closes it again after a choice.
                PlayersListPopup.IsOpen = true;
            }
            catch (Exception e1)
            {
                
            }            
        }

        private void OrderParingAbilityButton_Click(object sender, RoutedEventArgs e)
        {
            //选了技能
            try
            {
                LocalUI.OrderParingAbilityButton orderParingAbilityButton = sender as OrderParingAbilityButton;
                if (orderParingAbilityButton != null)
                {
                    AbilityInfo abilityInfo = orderParingAbilityButton.DataContext as AbilityInfo;
                    // Only abilities with a positive id become the selection; other clicks leave
                    // the current ability unchanged.
                    if (abilityInfo != null && abilityInfo?.iAbilityId>0)
                    {
                        JiaoyouVM.Instance.SelectedAbility = abilityInfo;
                    }
                }
            }
            catch (Exception e1)
            {
                
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            //选了玩家
            try
            {
                LocalUI.OrderParingPlayerButton orderParingPlayerButton = sender as OrderParingPlayerButton;
                if(orderParingPlayerButton!=null)
                {
                    ParingListSeatItem parseItem = orderParingPlayerButton.DataContext as ParingListSeatItem;
                    if (parseItem != null)
                    {
                        JiaoyouVM.Instance.SelectedPlayer = parseItem;
                        // Choosing a player resets the ability to that player's first ability, or
                        // to null when the player has none.
                        JiaoyouVM.Instance.SelectedAbility = parseItem.vAbilities.Count > 0 ? parseItem.vAbilities[0] : null;
                    }
                }
                // The popup is closed even when the clicked item carried no ParingListSeatItem.
                PlayersListPopup.IsOpen = false;
                AbilitiesScroll?.ScrollToHome();
            }
            catch (Exception e1)
            {
                
            }
        }

        private void FXTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                // Switches the dialog back to the pairing view, as RightIconTextButton_Click_1
                // below does.
                JiaoyouVM.Instance.eParingViewMode = ParingView.Paring;
            }
            catch
            {
            }
        }

        private void RightIconTextButton_Click_1(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoyouVM.Instance.eParingViewMode = ParingView.Paring;
            }
            catch
            {
            }
        }
    }
}
