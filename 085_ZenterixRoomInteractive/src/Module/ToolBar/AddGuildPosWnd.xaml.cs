/*
 * Lets the user choose a higher guild position for a target member and sends that change through
 * the shared toolbar view model. A caller constructs the window, calls Init with the target's uid,
 * guild id, nickname and current position, then shows it. Window_Loaded reads those stored values,
 * so Init has to come before the window loads. The loaded handler and the radio handler both write
 * NewPos, and the add button submits it only when it is one of the two promotable positions, then
 * closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// AddGuildPosWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AddGuildPosWnd : Window
    {
        public AddGuildPosWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true; //影响性能，但能解决容器内单行文本间隙不均匀问题
        }

        /// <summary>
        /// Only stores its arguments; nothing on screen changes until Window_Loaded runs.
        /// </summary>
        public void Init(long targetUid, long guildId, string targetNick, ZENTERIX.EGuildPos pos)
        {
            try
            {
                this.tarUid = targetUid;
                this.curGuildId = guildId;
                this.tarNick = targetNick;
                this.HandlePos = pos;
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MsgBlock.Text = this.tarNick;
                // A member gets VC preselected, and a VC is left with only the Admin choice. For
                // any other current position no radio is preselected and NewPos keeps its default
                // enum value, which AddBtn_Click then refuses to send.
                if (HandlePos == ZENTERIX.EGuildPos.EGPosMember) //当前为成员
                {
                    GuildPosVCRadio.IsChecked = true;
                    // NewPos is set directly here, so it is correct without relying on the radio's
                    // Checked handler.
                    NewPos = ZENTERIX.EGuildPos.EGPosVC;
                }
                else if (HandlePos == ZENTERIX.EGuildPos.EGPosVC) //当前为副会长
                {
                    GuildPosVCRadio.Visibility = System.Windows.Visibility.Collapsed;
                    GuildPosAdminRadio.IsChecked = true;
                    NewPos = ZENTERIX.EGuildPos.EGPosAdmin;
                }
            }
            catch (Exception)
            {
            }
        }

        private string tarNick { get; set; } = "";
        private long tarUid { get; set; }
        private long curGuildId { get; set; }
        private ZENTERIX.EGuildPos HandlePos { get; set; } = ZENTERIX.EGuildPos.EGPosMember;
        private ZENTERIX.EGuildPos NewPos { get; set; }


        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove is called only while the left button is still pressed; it lets the
                // window be dragged from any area that does not handle the click itself.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void GuildPosRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                var curRadio = sender as Ui.ImageTextRadio;
                if (curRadio == null)
                {
                    return;
                }

                // Radios are told apart by their XAML Name, so renaming either control in markup
                // stops NewPos from changing.
                if (curRadio.Name == "GuildPosVCRadio")
                {
                    NewPos = ZENTERIX.EGuildPos.EGPosVC;
                }
                else if (curRadio.Name == "GuildPosAdminRadio")
                {
                    NewPos = ZENTERIX.EGuildPos.EGPosAdmin;
                }
            }
            catch (Exception)
            {
            }
        }

        private void AddBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // While NewPos is neither VC nor Admin, nothing is sent and the window stays open.
                if (NewPos != ZENTERIX.EGuildPos.EGPosVC && NewPos != ZENTERIX.EGuildPos.EGPosAdmin)
                {
                    return;
                }
                ToolBarViewModel.Instance.ReqEditGuildPos(curGuildId, tarUid, 1, (int)NewPos);
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
