/*
 * Shows the best-user entries from the shared view model. Each item Grid's DataContext is a
 * WeekStarBestUser. Hovering sets a tooltip from that entry's lTid and lPid, and a click jumps to
 * a channel only when lTid is nonzero.
 */
using Zenterix.PropModule.ViewModel.WeekStar;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.PropModule.Module.WeekStar
{
    /// <summary>
    /// WeekstarBest.xaml 的交互逻辑
    /// </summary>
    public partial class WeekstarBest : UserControl
    {
        private WeekStarsViewModel vm;
        public WeekstarBest()
        {
            this.SnapsToDevicePixels = true;
            InitializeComponent();
            vm = WeekStarsViewModel.Instance;
            DataContext = vm;
        }

        /// <summary>
        /// Tooltip cases: a nonzero lTid gives the click-to-enter-room text. Otherwise, lPid 0
        /// means no anchor is on the list, and any other lPid means the anchor is not live.
        /// </summary>
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            var grid = sender as Grid;
            var data = grid.DataContext as WeekStarBestUser;
            if (data.lTid != 0)
            {
                grid.ToolTip = "点击进入Ta的直播间";
            }
            else
            {
                if (data.lPid == 0)
                {
                    grid.ToolTip = "暂无主播上榜";
                }
                else
                {
                    grid.ToolTip = "Ta还没开播";
                }
            }
        }

        /// <summary>
        /// PreviewMouseLeftButtonDown runs before child elements see the press. The view model
        /// receives lPid, not lTid.
        /// </summary>
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var grid = sender as Grid;
            var data = grid.DataContext as WeekStarBestUser;
            if (data.lTid != 0)
            {
                vm.JumpChannel(data.lPid);
            }
        }
    }
}
