/*
 * Hosts the lives page. The constructor creates the LivesViewModel, makes it the DataContext and
 * gives it a scroll-to-top action. On some primary-screen sizes it also switches the view model to
 * smaller item dimensions. Loaded and Unloaded set and clear the page's registration on the view
 * model, and unload also stops the banner timer, which StartLiveBannerTimer starts. Scrolling to
 * the bottom asks for more lives, every scroll change closes the tag popup, and the retry handler
 * re-requests the current game's list.
 */
using System;
using System.IO.IsolatedStorage;
using System.Runtime;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Zenterix.ViewFrame.LivesPage.ViewModel;
using Zenterix.ViewFrame.LivesPage.Ui;
using System.Windows;
using Zenterix.ViewFrame.LivesPage.Model;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO.Compression;
using System.Security.Cryptography;
using ZENTERIX;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.ViewFrame.LivesPage
{
    public partial class LivesPage : System.Windows.Controls.Page
    {
        /// <summary>
        /// Created once in the constructor, so a page that is unloaded and shown again keeps the
        /// same view model.
        /// </summary>
        LivesViewModel vm = null;
        public LivesPage()
        {
            InitializeComponent();

            //adjust for special resolution
            this.UseLayoutRounding = true;
            
            vm = new LivesViewModel();

            //滚动条回到顶部
            vm.ScrollToHomeAction = () =>
            {
                try
                {
                    svGame.ScrollToHome();
                }catch(Exception ){}
            };

            this.DataContext = vm;

            this.Loaded += LivesPage_Loaded;
            this.Unloaded += LivesPage_Unloaded;

            //低分辨率下调整显示尺寸
            try
            {
                double width = System.Windows.SystemParameters.PrimaryScreenWidth;
                double height = System.Windows.SystemParameters.PrimaryScreenHeight;
                
                // Exact match in device-independent units: a 1920x1080 screen at 125% scaling
                // reports 1536x864 and gets the compact layout.
                if ((width == 1600 && height == 900) ||
                    (width == 1366 && height == 768) ||
                    (width == 1536 && height == 864) ||
                    (width == 1440 && height == 900) ||
                    (width == 1024 && height == 768) ||
                    (width == 1280 && height == 720))
                {
                    if (vm != null)
                    {
                        vm.iGameShowControlWidth = 208;
                        vm.iGameShowControlHeight = 183;
                        vm.iGameShowControlImageHeight = 112;

                        // Thickness is a struct, so the margin is copied, changed and assigned
                        // back; changing only the copy would not reach the view model.
                        Thickness _Temp = vm.GameShowControlInnerMargin;
                        _Temp.Left = 4;
                        _Temp.Right = 4;
                        vm.GameShowControlInnerMargin = _Temp;
                        vm.bInLowResolution = true;
                    }
                }
            }
            catch{}
        }

        private void LivesPage_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Clearing livePage and bLoaded marks the page as gone; Loaded sets both again
                    // when the same instance is shown.
                    vm.livePage = null;
                    vm.bLoaded = false;

                    // Loaded does not restart the timer; StartLiveBannerTimer is the call that
                    // starts it.
                    liveBanner.StopBannerTimer();
                }
            }
            catch{}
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
            catch{}
        }

        public void StartLiveBannerTimer()
        {
            try {
                liveBanner.StartBannerTimer();
            }
            catch{}
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            //滑动到底部时加载更多，滑动时关闭tag二级详情
            try
            {
                ScrollViewer _sv = sender as ScrollViewer;
                // Load-more fires only at the exact bottom of content that can scroll. An offset
                // of 0 and a ScrollableHeight of 0 are excluded, so offset 500 of 500 triggers and
                // 499.5 does not.
                if (_sv != null && _sv.VerticalOffset != 0 && _sv.ScrollableHeight != 0 && _sv.VerticalOffset == _sv.ScrollableHeight )
                {
                    if (vm != null)
                    {
                        vm.IncreaseLiveAsync();
                    }
                }
                
                // Runs on every scroll change, not just at the bottom.
                TagCtrl.HideSubPopup();

            }catch{}
        }

        private void Retry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Retry requests the recommended list for the current game id again.
                    vm.ReqGamePageRecList(vm.iGameId);
                }
            }
            catch (Exception ){}
        }
    }
}
