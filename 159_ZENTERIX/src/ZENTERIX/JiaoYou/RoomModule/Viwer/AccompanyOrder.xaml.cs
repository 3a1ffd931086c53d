using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.JiaoYouRoom.ViewModel;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.JiaoYou.RoomModule.Viwer
{
    /// <summary>
    /// AccompanyOrderCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AccompanyOrderCtrl : UserControl
    {
        /// <summary>
        /// Binds to the shared WatchVM singleton, so every instance reflects the same room state.
        /// </summary>
        public AccompanyOrderCtrl()
        {
            DataContext = WatchVM.Instance();
            InitializeComponent();
        }

        /// <summary>
        /// Orange on hover. The normal gray (119 = 0x77) equals the #777777 set in the XAML, so
        /// leaving restores the original look.
        /// </summary>
        SolidColorBrush HoverColorBrush = new SolidColorBrush(Color.FromRgb(255, 153, 000));
        SolidColorBrush NormalColorBrush = new SolidColorBrush(Color.FromRgb(119, 119, 119));
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Tb.Foreground = HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Tb.Foreground = NormalColorBrush;
        }

        private void Tb_MouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            _toOrderWnd();
        }

        private void Tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _toOrderWnd();
        }

        /// <summary>
        /// The checks run in this order. Without a login only the login window opens. A host with
        /// companion privilege opens the guru info window. Otherwise a PlacingOrder in Tag is
        /// posted, and any other Tag does nothing.
        /// </summary>
        private void _toOrderWnd()
        {
            if (!MsgBus.CenterInfo.Instance().bLogined)
            {
                CommImpl.Impl.PostMessage(new ReqLoginWnd());
                return;
            }

            if (WatchVM.Instance().bPresentHasAccompanyPrivilege)
            {
                CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CMD.CmdJiaoYouOrder.toShowGuruInfoWindow());
                return;
            }
            else if (this.Tag is MessageBus.CmdJiaoYouOrder.PlacingOrder)
            {
                CommImpl.Impl.PostMessage(this.Tag as MessageBus.CmdJiaoYouOrder.PlacingOrder);
                return;
            }
        }
    }
}
