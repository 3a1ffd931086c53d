/*
 * Emoji button that shows a single reused EmojiPopupWindow above itself for a logged-in user, and
 * starts the login flow for anyone else.
 */
using BelvaTra.UILibrary.Wnd.Utils;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomInteractive.Emoji
{
    public partial class EmojiCtrl : UserControl
    {
        private EmojiPopupWindow wndPopup;
        public EmojiCtrl()
        {
            this.InitializeComponent();
        }
        private void btnEmoji_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MsgBus.CenterInfo.Instance.UserInfo.bLogined == false)
                {
                    LoginService.Instance.Login();
                    return;
                }
                // The popup is created once and kept, so later clicks only move and reshow it.
                if (this.wndPopup == null)
                {
                    this.wndPopup = new EmojiPopupWindow();
                    this.wndPopup.Owner = Window.GetWindow(this);
                }
                Point pPos = this.btnEmoji.PointToScreen(new Point(0.0, 0.0));
                this.wndPopup.Owner = Window.GetWindow(this);
                double dDip = SystemHelper.dWndDIP;
                // PointToScreen gives device pixels, so the point is divided by
                // SystemHelper.dWndDIP, then half the popup width is subtracted and 161 added;
                // e.g. X=300, dWndDIP=1.5, Width=400 gives 200-200+161=161.
                this.wndPopup.Left = pPos.X / dDip - this.wndPopup.Width / 2.0 + 161;
                // The popup's top is one popup height above the button's top, so its bottom edge
                // lines up with the button.
                this.wndPopup.Top = pPos.Y / dDip - this.wndPopup.Height;
                this.wndPopup.Show();
                this.wndPopup.Focus();
            }
            catch
            {
            }
        }
    }
}
