/*
 * Shows the shared week-star view model's best-list entries and makes each entry's grid react to
 * the pointer. Hovering sets a tooltip from the entry's ids, and pressing the left button jumps to
 * that entry's channel through the view model when lTid is nonzero.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.PropertyView.WeekStar.Pannel
{
    public partial class WeekstarBest : UserControl
    {
        WeekStarsViewModel vm = null;
        public WeekstarBest()
        {
            this.SnapsToDevicePixels = true;
            InitializeComponent();
            vm = WeekStarsViewModel.Instance();
            DataContext = vm;
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid dataGrid = (Grid)sender;
            WeekStarBestUser user = (WeekStarBestUser)dataGrid.DataContext; ;

            // A nonzero lTid means the room can be entered. With lTid zero, an lPid of zero means
            // no anchor is listed; otherwise the anchor is listed but not live.
            if (user.lTid != 0)
            {
                dataGrid.ToolTip = "点击进入Ta的直播间";
            }
            else
            {
                if(user.lPid == 0)
                {
                    dataGrid.ToolTip = "暂无主播上榜";
                }
                else
                {
                    dataGrid.ToolTip = "Ta还没开播";
                }
            }
        }

        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Grid dataGrid = (Grid)sender;
            WeekStarBestUser user = (WeekStarBestUser)dataGrid.DataContext;

            if (user.lTid != 0)
            {
                vm.JumpChannel(user.lTid,user.lSid, user.lPid);
            }
        }
    }
}
