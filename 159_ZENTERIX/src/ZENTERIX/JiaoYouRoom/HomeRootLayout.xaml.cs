/*
 * A home page view bound to the shared HomePageVM instance. Below 900 pixels of width it hides the
 * room info panel and moves the seat grid to the left edge; at wider widths it shows the panel and
 * indents the grid to make room.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom
{
    public partial class HomeRootLayout : UserControl
    {
        private HomePageVM vm;
        public HomeRootLayout()
        {
            // DataContext is set before InitializeComponent so XAML bindings resolve against the
            // view model as soon as they are created.
            vm = HomePageVM.Instance();
            this.DataContext = vm;

            InitializeComponent();
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Thickness is a struct, so edits to temp take effect only when it is assigned
                // back below.
                Thickness temp = this.MeetingSeatGrid.Margin;

                // For example, a width of 899 gives a left margin of 0 and a collapsed panel; 900
                // gives a margin of 290 and a visible panel.
                if (this.ActualWidth < 900)
                {
                    temp.Left = 0;
                    RoomInfoGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    temp.Left = 290;
                    RoomInfoGrid.Visibility = Visibility.Visible;
                }

                this.MeetingSeatGrid.Margin = temp;

            }
            catch
            {
            }
        }
    }

}
