/*
 * Hosts the competition page: the constructor binds it to the view model from Instance(), points
 * that model's ScrollToHomeAction at the page's scroll viewer and, on six small screen sizes,
 * narrows live-item widths and margins. Loaded runs the model's one-time refresh and attaches the
 * scroll viewer to MathListCtrl, and Unloaded clears that control's cache and detaches it.
 * Live-list resizes and daily-schedule clicks go to the view model, and any exceptions they raise
 * are swallowed.
 */
using Zenterix.MatchModel.UI;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.MatchModel
{
    public partial class MatchGrid : Grid
    {
        private ViewModel.CompetitionViewModel vm;

        public MatchGrid()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            // Instance() is also how ScheduleCtrl obtains its view model, so both controls bind to
            // whatever object it returns.
            vm = ViewModel.CompetitionViewModel.Instance();
            //把ViewModel里的ScrollToHomeAction重定义来移除相关控件的引用关系
            vm.ScrollToHomeAction = () =>
            {
                // Each MatchGrid construction replaces the action, so it scrolls the most recently
                // built page, and any exception from scrolling is ignored.
                try
                {
                    this.svCompetitionPage.ScrollToHome();
                }
                catch (System.Exception)
                {

                }
            };
            this.DataContext = vm;
            this.Loaded += CompetitionPage_Loaded;
            this.Unloaded += CompetitionPage_Unloaded;

            //针对低分辨率，做特殊调整
            try
            {
                // These are exact matches on the primary screen's size in device-independent
                // units. For example, 1366 by 768 sets adjust, while 1920 by 1080 or any size not
                // listed leaves the defaults untouched.
                double dScreenWidth = SystemParameters.PrimaryScreenWidth;
                double dScreenHeight = SystemParameters.PrimaryScreenHeight;
                bool adjust = false;
                if (dScreenWidth == 1600 && dScreenHeight == 900)
                {
                    adjust = true;
                }
                else if (dScreenWidth == 1366 && dScreenHeight == 768)
                {
                    adjust = true;
                }
                else if (dScreenWidth == 1536 && dScreenHeight == 864)
                {
                    adjust = true;
                }
                else if (dScreenWidth == 1440 && dScreenHeight == 900)
                {
                    adjust = true;
                }
                else if (dScreenWidth == 1024 && dScreenHeight == 768)
                {
                    adjust = true;
                }
                else if (dScreenWidth == 1280 && dScreenHeight == 720)
                {
                    adjust = true;
                }

                if (adjust)
                {
                    if (vm != null)
                    {                        
                        vm.iGameLiveItemMinWidth = 200;
                        vm.iGameLiveItemMaxWidth = 280;
                        // Thickness is a struct, so the margin is copied, edited and then assigned
                        // back, and that assignment is what stores the change on the view model.
                        Thickness padding = vm.GameShowControlInnerMargin;
                        padding.Left = 4;
                        padding.Right = 4;
                        vm.GameShowControlInnerMargin = padding;
                        Thickness marin = vm.SchedulCtrlMargin;
                        marin.Left = 8;
                        marin.Right = 8;
                        vm.SchedulCtrlMargin = marin;
                        Thickness liveMargin = vm.GameLivePanelMargin;
                        liveMargin.Left = 4;
                        vm.GameLivePanelMargin = liveMargin;
                    }                    
                }
            }
            catch
            {
            }
        }

        private void CompetitionPage_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // Clears the list's cache and detaches the scroll viewer, and Loaded
                    // reattaches it if the page returns.
                    MathListCtrl?.CleanCache();
                    MathListCtrl?.SetScrollView(null);
                }
            }
            catch(Exception)
            {
            }            
        }

        private void CompetitionPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // bLoaded lives on the view model, so DoRefresh runs only on the first load,
                    // and later Loaded events after an unload skip the refresh and just reattach
                    // the scroll viewer.
                    if (vm.bLoaded == false)
                    {
                        vm.DoRefresh();
                        vm.bLoaded = true;
                    }
                    MathListCtrl?.SetScrollView(this.svCompetitionPage);
                }
            }
            catch (Exception)
            {
                
            }            
        }

        private void svCompetitionPage_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void GameLiveListPannel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (vm != null)
                {
                    // ActualWidth is truncated to int, so a panel 812.7 wide reports 812.
                    vm.AdjustGameLiveListItemShowWidthByListWidth((int)GameLiveListPannel.ActualWidth);
                }
            }
            catch { }
        }

        private void DailyScheduleRadioBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DailyScheduleRadioButton btn = sender as DailyScheduleRadioButton;
                // The clicked button's DataContext is what the view model receives to switch the
                // match tag, and buttons without one do nothing.
                if (vm != null && btn.DataContext != null)
                {
                    vm.ChangeMatchTagCommand(btn.DataContext);
                }
            }
            catch { }
        }
    }
}
