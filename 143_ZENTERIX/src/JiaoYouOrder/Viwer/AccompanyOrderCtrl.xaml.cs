/*
 * Shows one order entry whose text turns orange while the mouse is over its grid. A click on the
 * icon or the text becomes a bus request: a login window when nobody is signed in, otherwise the
 * PlacingOrder held in the control's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdLogin;
using MsgBus;

namespace Zenterix.JiaoYouOrder.Viwer
{
    /// <summary>
    /// Interaction logic for AccompanyOrderCtrl.xaml
    /// </summary>
    public partial class AccompanyOrderCtrl : UserControl
    {
        //悬停在HoverColorBrush会被改变
        SolidColorBrush _HoverColorBrush = new SolidColorBrush(Color.FromRgb(255, 153, 0));
        /// <summary>
        /// Both brushes are built once per control and swapped on enter and leave.
        /// </summary>
        SolidColorBrush _NormalColorBrush = new SolidColorBrush(Color.FromRgb(119, 119, 119));

        public AccompanyOrderCtrl()
        {
            InitializeComponent();
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            //鼠标进入grid会改变Tb的颜色
            Tb.Foreground = _HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            //鼠标移出grid，Tb的颜色恢复
            Tb.Foreground = this._NormalColorBrush;
        }

        private void Tb_MouseEnter(object sender, MouseEventArgs e)
        {
            // The hand cursor is set on the whole control, and no handler here sets it back.
            this.Cursor = Cursors.Hand;
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
          
            if (CenterInfo.Instance().bLogined == false)
            {
                CommImpl.Impl.PostMessage(new ReqLoginWnd());
                return;
            }

            // A Tag of any other type, or null, makes the click do nothing after the login check;
            // the text click below follows the same rules.
            if (this.Tag is PlacingOrder)
            {
                CommImpl.Impl.PostMessage((PlacingOrder)this.Tag);
            }
        }
      
        private void Tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (CenterInfo.Instance().bLogined == false)
            {
                CommImpl.Impl.PostMessage(new ReqLoginWnd());
                return;
            }

            if (this.Tag is PlacingOrder)
            {
                CommImpl.Impl.PostMessage((PlacingOrder)this.Tag);
            }
        }
    }
}
