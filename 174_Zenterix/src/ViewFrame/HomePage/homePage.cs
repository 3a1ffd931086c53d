/*
 * A WPF home page binds to a shared MainViewModel instance and shrinks banner and game-show sizes
 * on a fixed set of smaller primary-screen resolutions. It also gives the view model callbacks
 * that scroll to the top and show the online row. Loading marks the view model as loaded and
 * fetches banner and list data once per page object, while the recommended live list is requested
 * on every load; unloading clears the flag. Reaching the bottom of the scroll view reveals the
 * single, joy and mobile sections one per hit, each adding its list data.
 */
using Zenterix.ViewFrame.HomePage.ViewModel;
using System;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePage
{
    public partial class HomePage : System.Windows.Controls.Page
    {
        public HomePage()
        {
            // The view model is fetched and assigned before InitializeComponent, so the XAML's
            // bindings already see it when elements are created.
            this.vm = Zenterix.ViewFrame.HomePage.ViewModel.MainViewModel.Instance();
            this.DataContext = this.vm;
            this.InitializeComponent();
            this.UseLayoutRounding = true;
            try
            {
                Double dScreenWidth = SystemParameters.PrimaryScreenWidth;
                Double dScreenHeight = SystemParameters.PrimaryScreenHeight;
                // Only exact matches of primary-screen width and height take the compact sizes;
                // any other resolution, such as 1920x1080, keeps the XAML values.
                if (dScreenWidth == 1600.0 && dScreenHeight == 900.0 || dScreenWidth == 1366.0 && dScreenHeight == 768.0 || dScreenWidth == 1536.0 && dScreenHeight == 864.0 || dScreenWidth == 1440.0 && dScreenHeight == 900.0 || dScreenWidth == 1024.0 && dScreenHeight == 768.0 || dScreenWidth == 1280.0 && dScreenHeight == 720.0)
                {
                    this.BannerLayout.Width = 820;
                    this.BannerLayout.Height = 290;
                    this.LiveGameLayout.Width = 832;

                    if (null != this.vm)
                    {
                        this.vm.iRadioBannerItemImageWidth = 150;
                        this.vm.iRadioBannerItemImageHeight = 90;
                        this.vm.iRadioBannerItemHoverImageWidth = 156;

                        this.vm.iGameShowControlWidth = 208;
                        this.vm.iGameShowControlHeight = 183;
                        this.vm.iGameShowControlImageHeight = 112;

                        // Thickness is a struct, so the property returns a copy that must be
                        // edited and assigned back, or the view model would not change.
                        Thickness tInnerMargin = this.vm.GameShowControlInnerMargin;
                        tInnerMargin.Left = 4;
                        tInnerMargin.Right = 4;
                        this.vm.GameShowControlInnerMargin = tInnerMargin;
                    }
                }
            }
            catch { }
            // CheckBeginInvokeOnUI runs the scroll directly when already on the UI thread and
            // queues it onto that thread otherwise.
            this.vm.ScrollToHomeAction = () => { try { DispatcherHelper.CheckBeginInvokeOnUI(() => { this.scrollView.ScrollToHome(); }); } catch (Exception ex) { } };
            this.vm.ShowSecLine = () => { try { onlineStack.Visibility = Visibility.Visible; } catch (Exception ex) { } };
            this.Loaded += HomePage_Loaded;
            Unloaded += HomePage_Unloaded;
        }

        void HomePage_Unloaded(object sender, RoutedEventArgs e)
        {
            if (vm != null)
                vm.bLoaded = false;
        }

        void HomePage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.vm.bLoaded = true;
                // The flag lives on this page instance, so a later Loaded on the same page skips
                // the banner and list requests but still refreshes the live list.
                if (!this.bInitReq)
                {
                    bInitReq = true;
                    this.vm.reqHomeBannerData();
                    this.vm.InitListData();
                }
                this.vm.RequestRecommendMatchGameLiveList();
            }
            catch (Exception ex)
            {
            }
        }

        private void OnScrollChanged(object sender, System.Windows.Controls.ScrollChangedEventArgs e)
        {
            System.Windows.Controls.ScrollViewer pScrollViewer = sender as System.Windows.Controls.ScrollViewer;
            // Fires only at the very bottom: offset equals scrollable height and neither is zero,
            // so the top or an unscrollable view never triggers it.
            if (pScrollViewer != null && pScrollViewer.VerticalOffset != 0 && pScrollViewer.ScrollableHeight != 0 && pScrollViewer.VerticalOffset == pScrollViewer.ScrollableHeight)
            {
                // Each bottom hit reveals at most one hidden section, in the order single, joy,
                // mobile; once all three are visible, nothing more is loaded.
                if (this.singleStack.Visibility == System.Windows.Visibility.Collapsed)
                {
                    this.singleStack.Visibility = System.Windows.Visibility.Visible;
                    vm.IncreaseListData(vm.vSingleGameItemGroup);
                }
                else if (this.joyStack.Visibility == System.Windows.Visibility.Collapsed)
                {
                    this.joyStack.Visibility = System.Windows.Visibility.Visible;
                    vm.IncreaseListData(vm.vJoyGameItemGroup);
                }
                else if (this.mobileStack.Visibility == System.Windows.Visibility.Collapsed)
                {
                    this.mobileStack.Visibility = System.Windows.Visibility.Visible;
                    vm.IncreaseListData(vm.vMobileGameItemGroup);
                }
            }
        }

        private Zenterix.ViewFrame.HomePage.ViewModel.MainViewModel vm;

        private bool bInitReq;
    }
}
