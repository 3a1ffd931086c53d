/*
 * Builds the live page's view model, makes it the DataContext and gives it a callback that scrolls
 * svGame back to the top. Loaded and Unloaded attach and detach the page through livePage and
 * bLoaded, and unloading also stops the banner timer. Scrolling to the very bottom calls
 * IncreaseLiveAsync, and the retry click re-requests the list for the stored iGameId. On certain
 * primary screen sizes the tile dimensions are reduced.
 */
using Zenterix.ViewFrame.LivesPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.ViewFrame.LivesPage
{
    /// <summary>
    /// LivesPage.xaml 的交互逻辑
    /// </summary>
    public partial class LivesPage : Page
    {
        private LivesViewModel vm;

        public LivesPage()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            vm = new LivesViewModel();
            // Exceptions from ScrollToHome are swallowed, so the view model can call this callback
            // without guarding it.
            vm.ScrollToHomeAction = new Action(() => { try { svGame.ScrollToHome(); } catch (Exception ex) { } });
            DataContext = vm;
            this.Loaded += LivesPage_Loaded;
            this.Unloaded += LivesPage_Unloaded;

            try
            {
                double w = SystemParameters.PrimaryScreenWidth;
                double h = SystemParameters.PrimaryScreenHeight;
                
                // Only exact matches count; for example, 1920 by 1080 matches none of these pairs,
                // so the view model's default sizes stay.
                if((
                  (w == 1600&&h == 900) 
                || (w == 1366&&h == 768) 
                || (w == 1536&&h == 864) 
                || (w == 1440&&h == 900) 
                || (w == 1024&&h == 768) 
                || (w == 1280&&h == 720)
                ) && vm != null)
                {
                    vm.iGameShowControlWidth = 208;
                    vm.iGameShowControlHeight = 183;
                    vm.iGameShowControlImageHeight = 112;

                    // Thickness is a struct, so it is copied, changed and assigned back; editing
                    // it in place would not reach the view model.
                    Thickness m = vm.GameShowControlInnerMargin;
                    m.Left = 4;
                    m.Right = 4; 
                    vm.GameShowControlInnerMargin = m;

                    vm.bInLowResolution = true;
                }
            }
            catch { }
        }

        private void LivesPage_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.livePage = null;
                    vm.bLoaded = false;
                    liveBanner.StopBannerTimer();
                }
            }
            catch { }
        }

        private void LivesPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.livePage = this;
                    vm.bLoaded = true;
                }
            }
            catch { }
        }

        public void StartLiveBannerTimer()
        {
            try
            {
                liveBanner.StartBannerTimer();
            }
            catch { }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var viewer = sender as ScrollViewer;
                // Fires only when exactly at the bottom; if the scrollable height is 0 or the
                // offset is 0, nothing is loaded.
                if (viewer != null && viewer.VerticalOffset != 0.0 && viewer.ScrollableHeight != 0.0 && viewer.VerticalOffset == viewer.ScrollableHeight)
                {
                    if (vm != null)
                        vm.IncreaseLiveAsync();
                }

                // Runs on every scroll change, not just at the bottom.
                TagCtrl.HideSubPopup();
            }
            catch { }
        }

        private void Retry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    vm.ReqGamePageRecList(vm.iGameId);
                }
            }
            catch (System.Exception ex)
            {
            }
        }
    }
}
