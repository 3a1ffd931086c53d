/*
 * Chat input view bound to the shared SpeakViewModel. The constructor gives the view model
 * InsertEmoji as its emoji-insert callback and gives CenterInfo a getter for the input box.
 * Pressing Enter sends the box text through SpeakMessage and then clears the box, and clicking the
 * not-logged-in area opens the login flow.
 */
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.RoomInteractive.Module.ToolBar;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using BelvaTra.Dispatcher;
using Zenterix.RoomInteractive.FansBadge;

using SpeakViewModel = Zenterix.RoomInteractive.Speak.SpeakViewModel;

namespace Zenterix.RoomInteractive.Speak
{
    /// <summary>
    /// SpeakView.xaml 的交互逻辑
    /// </summary>
    public partial class SpeakView : UserControl
    {
        // 自身的VM对象
        private SpeakViewModel vm;

        public SpeakView()
        {
            vm = SpeakViewModel.Instance;
            this.DataContext = vm;
            InitializeComponent();

            // vm is the shared instance, so building another SpeakView replaces this delegate and
            // the getter below with the newer view's.
            vm.ActInsertNormalEmoji = InsertEmoji;

            // 絮叨玩法——注册输入框句柄的获取函数
            CenterInfo.Instance.MiniProgramState.funGetSendBarrageControl = HandleGetSendBarrageControl;
        }

        /// <summary>
        /// 絮叨玩法——返回输入框句柄
        /// </summary>
        /// <returns></returns>
        private Visual HandleGetSendBarrageControl()
        {
            try
            {
                return SpeakTB;
            }
            catch
            {
            }
            return null;
        }

        private void NoLogin_MouseLeftDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                LoginService.Instance.Login(null);
            }
            catch
            {
            }
        }

        private void Tb_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    // Enter calls SpeakMessage directly, without the login check that SpeakCmd
                    // makes.
                    vm?.SpeakMessage(SpeakTB.Text);
                    // The box is cleared even when SpeakMessage rejects the text as empty or too
                    // frequent.
                    SpeakTB.Text="";
                }
            }
            catch
            {
            }
        }


        private void InsertEmoji(string sEmoji)
        {
            // The insert is marshalled to the UI thread, so the view model may call this from any
            // thread.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    if (SpeakTB == null)
                        return;

                    // 插入之后，将光标移到后面
                    if ((SpeakTB.Text + sEmoji).Length <= SpeakTB.MaxLength)
                    {
                        string sText = SpeakTB.Text;
                        int iSelectIndex = SpeakTB.SelectionStart;
                        sText = sText.Insert(iSelectIndex, sEmoji);
                        SpeakTB.Text = sText;
                        // The caret moves to just after the inserted emoji: caret 2 plus an emoji
                        // of length 4 gives 6.
                        SpeakTB.SelectionStart = iSelectIndex + sEmoji.Length;
                    }

                    SpeakTB.Focus();
                }
                catch
                {
                }
            });
        }
    }
}
