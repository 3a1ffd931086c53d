/*
 * Shows a popup describing the hovered prop and lets the user send it. The count comes either from
 * a preset stored in SendPropVm.SelectedNumber or from a digit-only text box, and the value "text"
 * in SelectedNumber marks the manual mode that the box's focus handlers switch on. Both send
 * buttons check login, take the prop from the button's Tag, cap the count with
 * GetPropMaxSendCount, then call SendPropVm.SendGift and report a click event. Hover enter and
 * leave are passed to DesPropPopupManager, which creates and reuses a single instance, and a gray
 * effect follows PropBarVM's filter flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Report;
using BelvaTra.Shader.Gray;
using BelvaTra.Tools;
using BelvaTra.UI;
using VelreNex.Applet;
using Zenterix.PropModule.Convert;
using Zenterix.PropModule.Model;
using Zenterix.PropModule.ViewModel;
using System.Windows.Interop;

namespace Zenterix.PropModule.Module.PropView
{
    /// <summary>
    /// DesPropPopup.xaml 的交互逻辑
    /// </summary>
    public partial class DesPropPopup : Popup
    {
        public DesPropPopup()
        {
            InitializeComponent();
            // The prop details bind to whatever HoverPropItem holds at construction; the manager
            // creates the popup before it updates HoverPropItem, so InitPopup rebinds later.
            DataContext = PropBarVM.Instance.HoverPropItem;
            SendGiftGrid.DataContext = SendPropVm.Instance;
            SendGiftEmptyGrid.DataContext = SendPropVm.Instance;
            btnMotorcadeCount.DataContext = SendPropVm.Instance;

            if (PropBarVM.Instance != null)
            {
                // The manager creates only one popup and reuses it, so this subscription is made
                // once rather than on every opening.
                PropBarVM.Instance.DesPropPopupActGrayFilter += OnDesPropPopupActGrayFilter;
                // Applies the cached flag at once, so a result raised before this popup existed
                // still takes effect.
                SetDesPropPopupActGrayFilter(PropBarVM.Instance.DesPropPopupActGrayFilterResult);//初始化时待确认活动Tab的灰度标志缓存
            }
        }

        private void OnDesPropPopupActGrayFilter(bool result)
        {
            // WPF elements may only be changed on their own dispatcher thread, so the flag is
            // applied through Helper.InvokeOnUIAsync rather than inline.
            Helper.InvokeOnUIAsync(() =>
            {
                SetDesPropPopupActGrayFilter(result);
            }
            );
        }

        private void SetDesPropPopupActGrayFilter(bool result)
        {
            try
            {
                GrayFilter effect = null;
                // True gives all three elements one shared new GrayFilter; false assigns null,
                // which removes any effect set earlier.
                if (result)
                {
                    //命中实验
                    effect = new GrayFilter();
                }
                DesPropPopupGrid.Effect = effect;
                chooseAnchor.Effect = effect;
                chooseAnchor.UserForSendPopupGrid.Effect = effect;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Called by the manager each time the popup is shown; it rebinds to the current hover item
        /// and resets the manual count.
        /// </summary>
        public void InitPopup()
        {
            try
            {
                DataContext = PropBarVM.Instance.HoverPropItem;
                SendGiftGrid.DataContext = SendPropVm.Instance;
                SendGiftEmptyGrid.DataContext = SendPropVm.Instance;
                btnMotorcadeCount.DataContext = SendPropVm.Instance;
                // Assigning "0" first makes the empty assignment a real change, so TextChanged
                // fires and the box ends empty even when it was already empty.
                this.propNumber.Text = "0"; //重置
                this.propNumber.Text = ""; // 这句是保证输入框默认为空！！
                // Focus goes to DesTB rather than the count box, so opening does not fire the
                // box's focus handlers that switch SelectedNumber to manual mode.
                this.DesTB.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Entering or leaving the popup updates one of the manager's hover flags; leaving also
        /// arms its hide timer, which closes the popup only once no tracked area is hovered.
        /// </summary>
        private void DesPropPop_MouseEnter(object sender, MouseEventArgs e)
        {
            DesPropPopupManager.Instance.SetIsPropPopupHover(true);
        }

        private void DesPropPop_MouseLeave(object sender, MouseEventArgs e)
        {
            DesPropPopupManager.Instance.SetIsPropPopupHover(false);
        }

        private void PropNumber_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                uint inputValue = 0;
                if (propNumber.Text.Length != 0)
                {
                    inputValue = System.Convert.ToUInt32(propNumber.Text);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropNumber_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Lets through numpad digits, top-row digits without Shift (Shift turns them into
                // symbols), and Backspace, Delete, Left and Right; any other key is marked handled
                // and dropped, so letters, minus signs and Ctrl shortcuts never reach the box.
                if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) ||
                    (e.Key >= Key.D0 && e.Key <= Key.D9 && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                    (e.Key == Key.Back || e.Key == Key.Delete || e.Key == Key.Left || e.Key == Key.Right))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void PropNumber_OnPreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Handling the right button release keeps the text box's context menu from opening, so
            // pasting from the menu is not offered either.
            e.Handled = true;
        }

        private void SendBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // 没有登录就弹出登录框
                if (!FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    IsOpen = false;
                    return;
                }

                var elem = sender as FrameworkElement;
                // The button's Tag must carry the PropsRawInfoModel to send; anything else ends
                // the click silently.
                if (elem == null || !(elem.Tag is PropsRawInfoModel item))
                {
                    return;
                }

                int selectedSendNumber = 0;
                // Any value other than "text" is a preset count string; for example "10" becomes
                // 10, and a value that does not parse shows an error box and sends nothing.
                if (SendPropVm.Instance.SelectedNumber != "text")
                {
                    // 选中的是表情圈里的序号
                    try
                    {
                        selectedSendNumber = int.Parse(SendPropVm.Instance.SelectedNumber);
                    }
                    catch
                    {
                        MsgBoxService.ShowAsync(new MsgBoxOption() { MsgText = "数字格式错误，请重新选择~", CancelVisible = false });
                        return;
                    }
                }
                else
                {
                    // 选中的是手动输入送礼模式
                    if (propNumber.Text.Length == 0)
                    {
                        MsgBoxService.ShowAsync(new MsgBoxOption() { MsgText = "请输入正确的送出数量哦~", CancelVisible = false });

                        return;
                    }

                    // The key filter leaves only digits, but a number above int.MaxValue throws
                    // here and ends in the outer catch, which only logs it.
                    selectedSendNumber = int.Parse(propNumber.Text);
                }

                // SendGift receives the send button's top-left corner in screen coordinates.
                Point screenPt = SendBtn.PointToScreen(new Point(0, 0));
                var maxSendCount = GetPropMaxSendCount(item);

                //上报送礼物事件
                LogHelper.LogInfo(
                    $"SENDPROP: SendCount={selectedSendNumber}, MaxCount={maxSendCount}, PropsItemID={item.iPropsId}, SelectedNumber={SendPropVm.Instance.SelectedNumber}");

                // Example: with a max of 33, a count of 50 shows a message naming 33 and sends
                // nothing.
                if (selectedSendNumber > maxSendCount)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption() { MsgText = "最多只能送出" + maxSendCount + "个哦", CancelVisible = false });
                    return;
                }

                SendPropVm.Instance.SendGift(selectedSendNumber, item, screenPt);
                // The report is built only after SendGift is called, so a count rejected above is
                // never reported.
                List<Tuple<string, string>> reportParam = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", PropBarVM.Instance.Pid.ToString()),
                    new Tuple<string, string>("game_id", PropBarVM.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", PropBarVM.Instance.RoomId.ToString()),
                    new Tuple<string, string>("gift_id", item.iPropsId.ToString()),
                    new Tuple<string, string>("gift_num", selectedSendNumber.ToString()),
                };
                WelriTo.ReportEventWithPropParam("click/live_gift", "点击礼物按钮", reportParam, "直播间", "礼物");

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as SendBtn_OnClick with a fixed count of 1, so neither the preset nor the text
        /// box is read.
        /// </summary>
        private void SendOneBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // 没有登录就弹出登录框
                if (!FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    IsOpen = false;
                    return;
                }

                var elem = sender as FrameworkElement;
                if (elem == null || !(elem.Tag is PropsRawInfoModel item))
                {
                    return;
                }

                Point screenPt = SendBtn.PointToScreen(new Point(0, 0));
                var maxSendCount = GetPropMaxSendCount(item);

                //上报送礼物事件
                LogHelper.LogInfo(
                    $"SENDONEPROP: SendCount={1}, MaxCount={maxSendCount}, PropsItemID={item.iPropsId}");

                // A limit below 1 blocks even a single item; this includes the -1 that
                // GetPropMaxSendCount returns on failure.
                if (1 > maxSendCount)
                {
                    MsgBoxService.ShowAsync(new MsgBoxOption() { MsgText = "最多只能送出" + maxSendCount + "个哦", CancelVisible = false });
                    return;
                }

                SendPropVm.Instance.SendGift(1, item, screenPt);
                List<Tuple<string, string>> reportParam = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("anchor_uid", PropBarVM.Instance.Pid.ToString()),
                    new Tuple<string, string>("game_id", PropBarVM.Instance.CurGameId.ToString()),
                    new Tuple<string, string>("room_id", PropBarVM.Instance.RoomId.ToString()),
                    new Tuple<string, string>("gift_id", item.iPropsId.ToString()),
                    new Tuple<string, string>("gift_num", "1"),
                };
                WelriTo.ReportEventWithPropParam("click/live_gift", "点击礼物按钮", reportParam, "直播间", "礼物");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Picks a preset count: the Tag string must parse to a value from 1 to 99999, and anything
        /// outside that range is ignored; a missing or non-numeric Tag throws and is only logged.
        /// </summary>
        private void PropNumItem_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var elem = sender as FrameworkElement;
                if (elem == null)
                {
                    return;
                }

                int selectCount = int.Parse(elem.Tag.ToString() ?? string.Empty);
                if (selectCount > 0 && selectCount < 100000)
                {
                    SendPropVm.Instance.SelectedNumber = selectCount.ToString();
                    // Clearing the box leaves the preset as the only visible count.
                    this.propNumber.Text = ""; // 需要把输入框的值置空
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void propNumber_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Focusing the count box switches to manual mode, which SendBtn_OnClick detects
                // through the "text" value; the keyboard-focus handler below does the same.
                SendPropVm.Instance.SelectedNumber = "text";
                // A popup's text box only takes typed keys while its owner window is active, so
                // the main window is activated here, on keyboard focus and on mouse press.
                Application.Current.MainWindow?.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void propNumber_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                SendPropVm.Instance.SelectedNumber = "text";
                Application.Current.MainWindow?.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Caps one send by PropBarVM's lOnceLimitGoldBean. A negative limit means no cap beyond
        /// iPropsMaxNum; otherwise the result is the smaller of iPropsMaxNum and the limit divided
        /// by iPropsGreenBean. Example: limit 1000, iPropsGreenBean 30, max 99 gives 30*99 = 2970
        /// &gt; 1000, so the result is 1000/30 = 33; a limit of 5000 keeps 99. Any exception
        /// returns -1, which both senders treat as a limit below every count.
        /// </summary>
        private int GetPropMaxSendCount(PropsRawInfoModel item)
        {
            try
            {

                if (PropBarVM.Instance.lOnceLimitGoldBean < 0)
                {
                    return item.iPropsMaxNum;
                }
                if (PropBarVM.Instance.lOnceLimitGoldBean < (item.iPropsGreenBean * item.iPropsMaxNum))
                {
                    return (int)(PropBarVM.Instance.lOnceLimitGoldBean / item.iPropsGreenBean);
                }
                else
                {
                    return item.iPropsMaxNum;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// 当点击一下就失去焦点的话，点击一次输入框可能会没反应
        /// 加上这个就好了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void propNumber_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Application.Current.MainWindow?.Activate();
        }

        /// <summary>
        /// Closes the popup, then posts an OpenApplet message. Its id is chosen by
        /// FXService.bDevEnv, and its arguments carry the current lMotorcadeId as a query string,
        /// which is also converted to JSON for activatedParam.
        /// </summary>
        private void btnMotorcadeCount_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsOpen = false;

                OpenApplet msg = new OpenApplet();
                msg.extUuid = FXService.Instance.bDevEnv ? "DEV_APPLET_ID" : "APPLET_ID";
                msg.arguments = $"motorcadeId={SendPropVm.Instance.lMotorcadeId}";
                msg.activatedParam = StringTools.HttpParam2JsonString(msg.arguments);
                // IntPtr.Zero stays as the owner when there is no top window; otherwise the top
                // window's handle becomes the owner.
                msg.ownerWindow = IntPtr.Zero;
                var wnd = FXService.Instance.GetTopWnd();
                if (wnd != null)
                {
                    WindowInteropHelper helper = new WindowInteropHelper(wnd);
                    msg.ownerWindow = helper.Handle;
                }

                BelvaTra.MsgBus.MsgService.PostMsg(msg);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Closes the popup before asking SendPropVm to gather the motorcade; the ?. skips the
        /// request when there is no instance.
        /// </summary>
        private void btnGather_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
            SendPropVm.Instance?.ReqGatherMotorcade();
        }
    }
}
