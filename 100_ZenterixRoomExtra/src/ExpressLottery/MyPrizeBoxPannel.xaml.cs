/*
 * Registers the panel as the view model's _prizeBoxCtrl when loaded and clears it when unloaded.
 * While registered, the view model can call ScrollToTop to return the award list to its start.
 */
using System.Windows.Controls;
using BelvaTra.UILibrary.UI;
using BelvaTra.UILibrary.Helper;
using System.Windows.Media.Animation;
using System.Windows;
using System.Timers;

namespace Zenterix.RoomExtra.ExpressLottery
{
    /// <summary>
    /// MyPrizeBoxPannel.xaml 的交互逻辑
    /// </summary>
    public partial class MyPrizeBoxPannel : UserControl
    {
        public MyPrizeBoxPannel()
        {
            InitializeComponent();
            this.Loaded += MyPrizeBoxPannel_Loaded;
            this.Unloaded += MyPrizeBoxPannel_UnLoaded;
        }

        private Timer _delayTeamHoverTimer = new Timer();
        private ExpressLotteryViewModel vm;


        private void MyPrizeBoxPannel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // If DataContext is not an ExpressLotteryViewModel, vm is null. The assignment
                // below then throws, and the catch swallows it, leaving the panel unregistered.
                vm = this.DataContext as ExpressLotteryViewModel;
                vm._prizeBoxCtrl = this;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Clearing the reference stops the view model from reaching an unloaded panel. A null vm
        /// throws here too and is swallowed.
        /// </summary>
        private void MyPrizeBoxPannel_UnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                vm._prizeBoxCtrl = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scrolls AwardListScroll back to its first entry.
        /// </summary>
        public void ScrollToTop()
        {
            this.AwardListScroll.ScrollToTop();
        }
    }
}
