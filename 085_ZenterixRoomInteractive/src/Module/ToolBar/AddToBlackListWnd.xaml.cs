/*
 * Confirms a mute (blacklist) or IP-ban action against a chat speaker, collecting a duration and a
 * reason before asking the toolbar view model to carry it out. Initialize stores the target uid,
 * nickname, offending message and action type. Window_Loaded then fills the labels and the reason
 * list and subscribes to the view model's MuteUserEvent, and Window_Unloaded removes that
 * subscription. The OK button sends the request but does not close the window; the window closes
 * when MuteUserEvent is raised. The radio handlers keep ForbidTime in seconds, and the reason
 * combo box reveals a free-text box for its last entry.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox.Option;
using Zenterix.RoomInteractive.Ui;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// AddToBlackListWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AddToBlackListWnd : Window
    {
        public AddToBlackListWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true; //影响性能，但能解决容器内单行文本间隙不均匀问题
        }

        private long ForbidUid;
        private string ForbidNick = "";
        private string SpeakContent = "";
        private readonly ObservableCollection<string> ReasonList = new ObservableCollection<string>();
        /// <summary>
        /// Duration in seconds, defaulting to 30 minutes (1800), so a value is sent even if no
        /// duration radio is ever checked.
        /// </summary>
        private int ForbidTime = 30 * 60;
        private ZENTERIX.EMutedAction MutedAction = ZENTERIX.EMutedAction.EMA_Mute;

        public void Initialize(long uid, string nick, string speak, ZENTERIX.EMutedAction type)
        {
            try
            {
                ForbidUid = uid;
                ForbidNick = nick;
                SpeakContent = speak;
                MutedAction = type;
            }
            catch
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Every MutedAction other than EMA_Mute gets the second heading.
                TypeTB.Text = MutedAction == ZENTERIX.EMutedAction.EMA_Mute ? @"封入黑名单？" : @"封禁IP？";
                FirstNickTB.Text = ForbidNick;
                SpeakNickTB.Text = ForbidNick;
                SpeakTB.Text = SpeakContent;

                // The order of these four entries defines the reason codes sent later: indexes 0
                // to 3 become codes 1 to 4, and the last entry is the one that needs typed text.
                this.ReasonList.Add(@"恶意刷屏");
                this.ReasonList.Add(@"谩骂");
                this.ReasonList.Add(@"刷广告");
                this.ReasonList.Add(@"其他原因");
                ReasonCbx.ItemsSource = this.ReasonList;

                // Subscribed here and removed in Window_Unloaded, so the singleton's event does
                // not keep a reference to this window once it is unloaded.
                ToolBarViewModel.Instance.MuteUserEvent += AddToBlackListWnd_MuteUserEvent;
            }
            catch
            {
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolBarViewModel.Instance.MuteUserEvent -= AddToBlackListWnd_MuteUserEvent;
            }
            catch
            {
            }
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        private void FobidTimeRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                var curRadio = sender as ImageTextRadio;
                if (curRadio == null)
                {
                    return;
                }
                // Each radio is identified by its XAML Name, and an unrecognised name leaves
                // ForbidTime unchanged. For example, SevenDayRadio gives 7*24*60*60 = 604800
                // seconds.
                if (curRadio.Name == "ThirtMinRadio")
                {
                    this.ForbidTime = 1800;
                }
                else if (curRadio.Name == "OneDayRadio")
                {
                    this.ForbidTime = 1 * 24 * 60 * 60;
                }
                else if (curRadio.Name == "ThreeDayRadio")
                {
                    this.ForbidTime = 3 * 24 * 60 * 60;
                }
                else if (curRadio.Name == "SevenDayRadio")
                {
                    this.ForbidTime = 7 * 24 * 60 * 60;
                }
            }
            catch(Exception)
            {
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is zero-based, so one is added to it. With nothing selected,
                // SelectedIndex is -1, so reasonType becomes 0 and is sent without custom text.
                int reasonType = this.ReasonCbx.SelectedIndex + 1;
                string CustomReason = "";
                // Only code 4 needs custom text; an empty text box shows an error box and sends
                // nothing.
                if (reasonType == 4)
                {
                    CustomReason = OtherReasonTB.Text;
                    if (CustomReason.Length == 0)
                    {
                        ShowMessageBox("封人理由不能为空！", BoxIconType.Error);
                        return;
                    }
                }

                // The window stays open here; AddToBlackListWnd_MuteUserEvent closes it once the
                // view model raises its response event.
                ToolBarViewModel.Instance.ReqMuteRoomUserAsync(this.ForbidUid, this.SpeakContent, this.ForbidTime, this.MutedAction, reasonType, CustomReason);
                
            }
            catch (Exception)
            {
            }
        }

        private void AddToBlackListWnd_MuteUserEvent(ZENTERIX.MuteRoomUserRsp rsp)
        {
            try
            {
                // Closes on any response, whatever rsp contains.
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void ReasonCbx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Index 3 matches the fourth reason added in Window_Loaded and reason code 4 in
                // OkButton_Click, so all three must stay in step.
                if (this.ReasonCbx.SelectedIndex == 3)
                {
                    this.OtherReasonTB.Visibility = Visibility.Visible;
                }
                else
                {
                    this.OtherReasonTB.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void TextBox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Each click on the text box toggles the reason drop-down open or closed.
                this.ReasonCbx.IsDropDownOpen = !this.ReasonCbx.IsDropDownOpen;
            }
            catch (Exception)
            {
            }
        }

        private void ShowMessageBox(string msg, BoxIconType iconType)
        {
            try
            {
                // With CancelVisible false the notice has a single button. ShowAsync is not
                // awaited, so this method returns straight away.
                var op = new BelvaTra.MsgBox.Option.MessageBoxOption
                {
                    MsgText = msg,
                    CancelVisible = false,
                    IconType = iconType
                };
                BelvaTra.MsgBox.Impl.ShowAsync(op);
            }
            catch (Exception)
            {
            }
        }
    }
}
