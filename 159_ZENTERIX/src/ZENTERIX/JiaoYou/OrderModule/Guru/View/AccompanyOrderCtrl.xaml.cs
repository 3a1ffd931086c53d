/*
 * Shows a clickable text that turns orange on hover and grey on leave, with a hand cursor over the
 * text. Clicking the icon button or the text posts the PlacingOrder held in Tag to ThDispatcher.
 * If the user is not logged in, the click opens login instead and posts nothing.
 */
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Report;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    using PlacingOrder = Zenterix.MessageBus.CmdJiaoYouOrder.PlacingOrder;
    /// <summary>
    /// AccompanyOrderCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AccompanyOrderCtrl : UserControl
    {
        /// <summary>
        /// Hover colour is RGB 255,153,0 and the normal colour is RGB 119,119,119; Tb is switched
        /// between them on mouse enter and leave.
        /// </summary>
        private SolidColorBrush HoverColorBrush = new SolidColorBrush ( Color.FromRgb ( 255, 153, 0 ) );
        private SolidColorBrush NormalColorBrush = new SolidColorBrush ( Color.FromRgb ( 119, 119, 119 ) );

        public AccompanyOrderCtrl()
        {
            InitializeComponent();
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            Tb.Foreground = HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            Tb.Foreground = NormalColorBrush;
        }

        private void Tb_MouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void IconButton_Click ( object sender, RoutedEventArgs e )
        {
            if ( !CenterInfo.Instance.UserInfo.bLogined )
            {
                BelvaTra.Login.LoginService.Instance.Login ( null );
                return;
            }
            // Tag must already hold a PlacingOrder; any other Tag makes the click do nothing.
            if ( ( this.Tag is PlacingOrder ) == true )
            {
                ThDispatcher.Current.PostMessage ( Tag as PlacingOrder );
            }
        }

        /// <summary>
        /// Same login gate and post as IconButton_Click, so clicking the text behaves like clicking
        /// the icon.
        /// </summary>
        private void Tb_MouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
        {
            if ( !CenterInfo.Instance.UserInfo.bLogined )
            {
                BelvaTra.Login.LoginService.Instance.Login ( null );
                return;
            }
            if ( ( this.Tag is PlacingOrder ) == true )
            {
                ThDispatcher.Current.PostMessage ( Tag as PlacingOrder );
            }
        }
    }
}
