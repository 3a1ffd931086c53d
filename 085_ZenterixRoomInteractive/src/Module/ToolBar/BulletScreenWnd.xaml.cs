/*
 * A button control that opens the keyword filter window. A logged-out user is sent to login
 * instead. A logged-in user gets the window placed just above this control, 10 units in from the
 * left edge of the interactive layout.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.MsgBus;
using BelvaTra.Dispatcher;
using BelvaTra.Report;
using System.Windows;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// BulletScreenFilterCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BulletScreenFilterCtrl
    {
        public BulletScreenFilterCtrl()
        {
            InitializeComponent();
        }

        private void Btn_FilterBulletScreen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/KeywordShield", "");
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login(null);
                    return;
                }
                BulletScreenFilterWnd wnd = new BulletScreenFilterWnd();
                wnd.Owner = Application.Current.MainWindow;

                // PointToScreen returns device pixels, so both points are divided by dWndDIP
                // before they are used as window coordinates. This puts the window's bottom edge
                // on this control's top edge.
                var downPoint = PointToScreen(new Point(0, 0));
                var upPoint = InteractiveLayout.ViewInstance.PointToScreen(new Point(0, 0));
                double dDis = BelvaTra.UILibrary.Wnd.Utils.SystemHelper.dWndDIP;

                wnd.Left = upPoint.X / dDis + 10;
                wnd.Top = downPoint.Y / dDis - wnd.Height;
                wnd.Show();
            }
            catch { }
        }
    }
}
