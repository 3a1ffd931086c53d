/*
 * Tool window for the watch room. It fills its banner and gift-animation areas each time it
 * becomes visible, shows its title bar only while the mouse is over the top grid, and sends a
 * report click either to the login prompt or to the report window. Every event handler swallows
 * its exceptions, so a failure leaves the window as it was.
 */
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using Zenterix.MsgBus;
using Zenterix.PlayerModel.ViewModel;
using BelvaTra.Log;
using BelvaTra.UILibrary.UI;
using System.Windows;
using System.Windows.Media.Animation;
using Zenterix.RoomExtra.Module.GiftWorldBanner;
using BelvaTra.UILibrary.Helper;
using Zenterix.RoomExtra.Module.SendGiftAnim;



namespace Zenterix.JiaoYou.Module.WatchRoom
{
    using LoginService = BelvaTra.Login.LoginService;
    /// <summary>
    /// JiaoYouToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoYouToolWindow : Window
    {
        public JiaoYouToolWindow()
        {
            InitializeComponent();
            // Subscribing here means the banner and animation setup runs on every show, not only
            // the first, while hiding does nothing.
            IsVisibleChanged += JiaoYouToolWindow_IsVisibleChanged;
        }

        private void JiaoYouToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is the boxed visibility flag, so its text parses to true only when the
                // window has just been shown.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    Impl.CreateWorldBannerLayout(gridWorldBanner);
                    ViewMgr.GoInstanceView(SendGiftAnimLayout, SendGiftAnimationLayout.ViewInstance);
                }
            }
            catch
            {
                // nothing
            }
        }

        private void gdTop_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                layoutTitle.Visibility = Visibility.Visible;
            }
            catch
            {
                // nothing
            }
        }

        private void gdTop_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            try
            {
                layoutTitle.Visibility = Visibility.Collapsed;
            }
            catch
            {
                //nothing
            }
        }

        private void reportBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(Application.Current.MainWindow);
                    return;
                }
                // Only a logged-in user gets here; for anyone else the click opens login with the
                // main window as owner and stops there.
                PlayerVM.ShowReportWindow();
            }
            catch
            {
                // nothing
            }
        }

    }
}
