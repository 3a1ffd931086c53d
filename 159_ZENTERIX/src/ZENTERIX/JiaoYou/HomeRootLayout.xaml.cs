/*
 * The home page control, bound to the HomePageVM singleton. It rearranges its layout whenever its
 * size changes.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou.ViewModel;

namespace Zenterix.JiaoYou
{
    /// <summary>
    /// HomeRootLayout.xaml 的交互逻辑
    /// </summary>
    public partial class HomeRootLayout : UserControl
    {
        private HomePageVM vm;
        public HomeRootLayout()
        {
            vm = HomePageVM.Instance();
            DataContext = vm;
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Thickness is a struct, so a copy is edited and then written back to
                // MeetingSeatGrid.Margin.
                Thickness margin = MeetingSeatGrid.Margin;
                // Example: at an ActualWidth of 850 the room info panel collapses and the seat
                // grid sits at left 0. At 900 or more, the panel shows and the grid is offset 290
                // to its right.
                if (this.ActualWidth<900)//调整宽度不足时候将区域移动到正常显示区域
                {
                    margin.Left = 0;
                    RoomInfoGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    margin.Left = 290;
                    RoomInfoGrid.Visibility = Visibility.Visible;
                }
                MeetingSeatGrid.Margin = margin;
                
            }
            catch
            {
                
            }
        }
    }
}
