/*
 * Shows the game rank list and four rank icons bound to the shared WeekStarsViewModel. Hovering an
 * icon copies that slot's score and rank text into the view model and opens one shared popup
 * anchored to the icon. A 500 ms timer, as in WeekStarWin, closes the popup after the pointer has
 * left both the icon and the popup. List items react according to their WeekStarUser rank and live
 * state.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.PropModule.ViewModel.WeekStar;
using System;
using System.Timers;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.PropModule.Module.WeekStar
{
    /// <summary>
    /// WeekstarGameRank.xaml 的交互逻辑
    /// </summary>
    public partial class WeekstarGameRank : UserControl
    {
        private WeekStarsViewModel vm;
        /// <summary>
        /// AutoReset stays true, so the timer polls every 500 ms until the close condition stops
        /// it.
        /// </summary>
        private Timer _gameAnChorDelayTimer = new Timer(500);
        public WeekstarGameRank()
        {
            this.SnapsToDevicePixels = true;
            InitializeComponent();
            vm = WeekStarsViewModel.Instance;
            DataContext = vm;
            _gameAnChorDelayTimer.Elapsed += _gameAnChorDelayTimer_Elapsed;
        }

        bool bGameAnChorBtnHover = false;
        bool bGameAnChorPopHover = false;


        /// <summary>
        /// Runs on a thread-pool thread; it reads the two hover flags and hides the popup only when
        /// both are false.
        /// </summary>
        private void _gameAnChorDelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (false == bGameAnChorBtnHover && false == bGameAnChorPopHover)
                {
                    _gameAnChorDelayTimer.Stop();
                    if (null != vm)
                    {
                        vm.bAnchorGameRankPopVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region game svr vote week star
        /// <summary>
        /// Only ranks up to 3 with a nonzero lTid navigate. The casts expect a StackPanel sender
        /// holding a WeekStarUser and throw otherwise.
        /// </summary>
        public void ListItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            WeekStarUser data = (WeekStarUser)((StackPanel)sender).DataContext;
            if (data.iRank <= 3 && data.lTid != 0)
            {
                vm.JumpChannel(data.lPid);
            }
        }

        /// <summary>
        /// Ranks 1 to 3 get a hand cursor and a status tooltip (enter room, no anchor when lPid is
        /// 0, or not live). Other ranks show an arrow and the nickname.
        /// </summary>
        private void ListItem_MouseEnter(object sender, MouseEventArgs e)
        {
            StackPanel panel = (StackPanel)sender;
            WeekStarUser data = (WeekStarUser)panel.DataContext;
            if (data.iRank <= 3)
            {
                panel.Cursor = Cursors.Hand;
                if (data.lTid != 0)
                {
                    panel.ToolTip = "进入直播间";
                }
                else
                {
                    if (data.lPid == 0)
                    {
                        panel.ToolTip = "暂无主播上榜";
                    }
                    else
                    {
                        panel.ToolTip = "Ta还没开播";
                    }
                }
            }
            else
            {
                panel.Cursor = Cursors.Arrow;
                panel.ToolTip = data.sNick;
            }
        }

        /// <summary>
        /// The four icons share this handler, and the element name selects the data slot.
        /// </summary>
        private void ImageRank_MouseEnter(object sender, MouseEventArgs e)
        {

            try
            {
                if (null == sender)
                {
                    return;
                }

                int iRank = -1;
                FXIconButton bt = sender as FXIconButton;
                if (null == bt)
                {
                    return;
                }

                // Example: "ImageRank2" maps to index 1, so the popup shows
                // iGamePrensePropScores[1] and the text for iGamePrensePropRank[1].
                switch (bt.Name)
                {
                    case "ImageRank1":
                        iRank = 0;
                        break;
                    case "ImageRank2":
                        iRank = 1;
                        break;
                    case "ImageRank3":
                        iRank = 2;
                        break;
                    case "ImageRank4":
                        iRank = 3;
                        break;
                }

                // An unmatched name leaves iRank at -1 and returns before any state or popup
                // change.
                if (iRank < 0)
                {
                    return;
                }

                bGameAnChorBtnHover = true;
                {
                    // One popup serves all four icons, so it is re-anchored to the hovered one.
                    anchorGameRankPop.PlacementTarget = bt;
                    if (null != vm)
                    {
                        vm.iAnchorGamePropScores = vm.iGamePrensePropScores[iRank];
                        vm.sAnchorGamePropRank = vm.GetAnchorProRankString(vm.iGamePrensePropRank[iRank]);
                        // Forcing the value to false before true makes the true assignment a
                        // change even when the popup is already showing for another icon.
                        vm.bAnchorGameRankPopVisible = false;
                        vm.bAnchorGameRankPopVisible = true;
                    }
                    if (false == _gameAnChorDelayTimer.Enabled)
                    {
                        _gameAnChorDelayTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The close is deferred to the timer, which gives the pointer time to reach the popup.
        /// </summary>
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
            catch (Exception ex)
            {
            }
        }

        private void anchorRankPop_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                bGameAnChorPopHover = false;
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
    }
}
