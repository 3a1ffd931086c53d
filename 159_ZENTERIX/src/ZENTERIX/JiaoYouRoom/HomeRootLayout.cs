using Zenterix.JiaoYouRoom.ViewModel;
using System.Windows.Automation;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom
{
    public partial class HomeRootLayout : UserControl
    { 
        HomePageVM vm = null;
        public HomeRootLayout()
        {
            // DataContext is set before InitializeComponent, so bindings resolve against the
            // shared HomePageVM on first load.
            vm = HomePageVM.Instance();
            DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

        private void Grid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            try
            {
                // Thickness is a struct, so a copy is edited and then assigned back. At 850 px the
                // seats start at the left edge. At 1000 px they start 290 in.
                System.Windows.Thickness t = MeetingSeatGrid.Margin;
                if (ActualWidth < 900)
                {
                    t.Left = 0;
                    RoomInfoGrid.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    t.Left = 290;
                    RoomInfoGrid.Visibility = System.Windows.Visibility.Visible;
                }
                MeetingSeatGrid.Margin = t;
            }
            catch
            {

            }
        }
    }
}
