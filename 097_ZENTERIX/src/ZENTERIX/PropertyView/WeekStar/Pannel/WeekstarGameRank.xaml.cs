/*
 * Code-behind for the game rank panel, bound to the shared week-star view model. Top-three list
 * items jump to the anchor's channel on click, and hovering sets the cursor and tooltip by rank
 * and ids. Hovering one of four rank icons fills the view model's popup score and rank text from
 * that icon's slot and shows the popup. A 500 ms repeating timer then hides the popup once neither
 * the icon nor the popup is under the pointer, so the two hover flags and the timer work as one
 * unit.
 */
using BelvaTra.UILibrary.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.PropertyView.WeekStar.Pannel
{
    /// <summary>
    /// WeekstarGameRank.xaml 的交互逻辑
    /// </summary>
    public partial class WeekstarGameRank : UserControl
    {
        private bool bGameAnChorBtnHover = false;//礼物道具按钮是否是鼠标悬浮
        private bool bGameAnChorPopHover = false;//礼物道具弹出框是否是鼠标悬浮

        /// <summary>
        /// The interval is 500 ms, and Elapsed is raised on a thread-pool thread. It keeps
        /// repeating until the handler stops it.
        /// </summary>
        System.Timers.Timer _gameAnChorDelayTimer = new System.Timers.Timer(500);
        WeekStarsViewModel vm = null;

        public WeekstarGameRank()
        {
            this.SnapsToDevicePixels = true;
            InitializeComponent();

            vm = WeekStarsViewModel.Instance();
            DataContext = vm;

            _gameAnChorDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(_gameAnChorDelayTimer_Elapsed);
        }

        /// <summary>
        /// Runs on each tick and hides the popup only when both hover flags are clear. Moving from
        /// the icon onto the popup keeps it open as long as the popup's MouseEnter fires before the
        /// next tick.
        /// </summary>
        private void _gameAnChorDelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!bGameAnChorBtnHover && !bGameAnChorPopHover)
                {
                    _gameAnChorDelayTimer.Stop();
                    if (vm != null)
                    {
                        vm.bAnchorGameRankPopVisible = false;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The sender's DataContext must be a WeekStarUser. Ranks above three do nothing, and a
        /// zero lTid means there is no channel to jump to.
        /// </summary>
        public void ListItem_Click(object sender, RoutedEventArgs e)
        {
            StackPanel stackPane = (StackPanel)sender;
            WeekStarUser eventUser = (WeekStarUser)stackPane.DataContext;

            //只有3个立即跳转
            if (eventUser.iRank <= 3)
            {
                if (eventUser.lTid != 0)
                {
                    vm.JumpChannel(eventUser.lTid, eventUser.lSid, eventUser.lPid);
                }
            }
        }

        private void ListItem_MouseEnter(object sender, MouseEventArgs e)
        {
            StackPanel stackPane = (StackPanel)sender;
            WeekStarUser eventUser = (WeekStarUser)stackPane.DataContext;
            if (eventUser.iRank <= 3)//只有3个立即跳转
            {
                stackPane.Cursor = Cursors.Hand;
                if (eventUser.lTid != 0)
                {
                    stackPane.ToolTip = "进入直播间";
                }
                else
                {
                    if(eventUser.lPid == 0)
                    {
                        stackPane.ToolTip = "暂无主播上榜";
                    }
                    else
                    {
                        stackPane.ToolTip = "Ta还没开播";
                    }
                }
            }
            else
            {
                // Rows below the top three are not clickable, so they get the default cursor and
                // show only the nickname.
                stackPane.Cursor = Cursors.Arrow;
                stackPane.ToolTip = eventUser.sNick;
            }
        }

        private void ImageRank_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }
                int nIndex = -1;
                IconButton sImageBtn = sender as IconButton;
                if (sImageBtn == null)
                {
                    return;
                }
                // Maps the icon's Name to a zero-based slot that indexes iGamePrensePropScores and
                // iGamePrensePropRank; for example, "ImageRank3" gives 2. Any other name leaves
                // -1, and the method returns below.
                switch (sImageBtn.Name)
                {
                    case "ImageRank1"://第一名
                        nIndex = 0;
                        break;
                    case "ImageRank2"://第二名
                        nIndex = 1;
                        break;
                    case "ImageRank3"://第三名
                        nIndex = 2;
                        break;
                    case "ImageRank4"://第四名
                        nIndex = 3;
                        break;
                }
                if (nIndex < 0)
                {
                    return;
                }

                //1.设置奖励popup框显示位置
                bGameAnChorBtnHover = true;
                anchorGameRankPop.PlacementTarget = sImageBtn;

                //2.设置弹出框数据
                if (vm != null)
                {
                    vm.iAnchorGamePropScores = vm.iGamePrensePropScores[nIndex];
                    vm.sAnchorGamePropRank = vm.GetAnchorProRankString(vm.iGamePrensePropRank[nIndex]);
                    // Setting false and then true makes the visible property change even when the
                    // popup is already open for another icon, after PlacementTarget has moved.
                    vm.bAnchorGameRankPopVisible = false;
                    vm.bAnchorGameRankPopVisible = true;
                }
                if (!_gameAnChorDelayTimer.Enabled)
                {
                    _gameAnChorDelayTimer.Start();
                }
            }
            catch
            {

            }
        }

        private void ImageRank_MouseLeave(object sender, MouseEventArgs e)
        {
            bGameAnChorBtnHover = false;
        }

        private void anchorRankPop_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                bGameAnChorPopHover = true;
            }
            catch
            {

            }
        }

        private void anchorRankPop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bGameAnChorPopHover = false;
            }
            catch
            {

            }
        }
    }
}
