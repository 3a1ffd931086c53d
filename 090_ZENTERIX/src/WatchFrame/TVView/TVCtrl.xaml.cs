/*
 * User control bound to the shared TVViewModel. It highlights its three text blocks while the
 * mouse is over the grid and runs the view model's TVIconClickCmd when the text area is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.TVView.ViewModel;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// TVCtrl.xaml 的交互逻辑
    /// </summary>
	public partial class TVCtrl : UserControl
	{
        /// <summary>
        /// Both brushes are created once per control and reused by the enter and leave handlers.
        /// </summary>
        SolidColorBrush HoverColorBrush = new SolidColorBrush(Color.FromRgb(0xff, 0x99, 0x00));//hover状态的颜色
        SolidColorBrush NormalColorBrush = new SolidColorBrush(Color.FromRgb(0x77, 0x77, 0x77));//正常状态的颜色

        public TVCtrl()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            Tb1.Foreground = HoverColorBrush;
            Tb2.Foreground = HoverColorBrush;
            Tb3.Foreground = HoverColorBrush;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            Tb1.Foreground = NormalColorBrush;
            Tb2.Foreground = NormalColorBrush;
            Tb3.Foreground = NormalColorBrush;
        }
        private void GridText_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new empty object is passed as the command parameter. Neither the sender nor the
            // event data is forwarded.
            TVViewModel.Instance().TVIconClickCmd.Execute(new object());
        }
        private void GridText_MouseEnter(object sender, MouseEventArgs e)
        {
            // Sets the cursor on the whole control, not only on the text area.
            this.Cursor = Cursors.Hand;
        }
        
    }
}
