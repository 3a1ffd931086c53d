/*
 * Registers the prize-box panel with the view model while it is loaded, so the view model can call
 * ScrollToTop through _prizeBoxCtrl. Unloading clears the registration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchFrame.ExpressLotteryView.ViewModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using System.Windows.Threading;

namespace Zenterix.WatchFrame.ExpressLotteryView
{
    public partial class MyPrizeBoxPannel : UserControl
    {
        ExpressLotteryViewModel vm = null;

        private System.Timers.Timer _delayTeamHoverTimer = new System.Timers.Timer();

        public MyPrizeBoxPannel()
        {
            this.InitializeComponent();
            this.Loaded += MyPrizeBoxPannel_Loaded;
            this.Unloaded += MyPrizeBoxPannel_UnLoaded;

        }

        void MyPrizeBoxPannel_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                vm = this.DataContext as ExpressLotteryViewModel;
                // If DataContext is not an ExpressLotteryViewModel, vm is null here, and the
                // resulting exception is swallowed by the catch.
                vm._prizeBoxCtrl = this;
            }
            catch (Exception)
            {

            }
        }

        void MyPrizeBoxPannel_UnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the registration, so the view model no longer reaches this panel after
                // unload.
                vm._prizeBoxCtrl = null;
            }
            catch (Exception)
            {

            }
        }

        public void ScrollToTop()
        {
            // Scrolls the award list back to its start.
            this.AwardListScroll.ScrollToTop();   //每次进去scroll重置回到顶部
        }



    }
}
