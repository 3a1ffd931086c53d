/*
 * Control that takes its look from its default style and loads a shared default avatar image once,
 * when the type is first used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Controls
{
    public class MsgItemCtrl : Control
    {
        static MsgItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MsgItemCtrl), new FrameworkPropertyMetadata(typeof(MsgItemCtrl)));

            // 默认头像
            try
            {
                // If loading the pack resource fails, defaultAvatar_ stays null.
                defaultAvatar_ = new BitmapImage(new System.Uri(@"pack://application:,,,/PeldaVo.MainFrame;Component/Module/Lobby/Resources/lobby_default_avatar.png", System.UriKind.Absolute));
            }
            catch
            {

            }
        }

        public MsgItemCtrl()
        {
        }

        private static BitmapImage defaultAvatar_;
    }
}
