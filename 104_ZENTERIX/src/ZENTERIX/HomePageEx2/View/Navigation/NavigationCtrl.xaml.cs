/*
 * Horizontal navigation strip whose scrolling runs through HomePageVM.Instance rather than through
 * the ScrollViewer sc itself. Wheel and arrow input call ShowFirstNavi. The resize and scroll
 * handlers compare sc's extent with the view model's NaviScrollerWidth to adjust the shown index,
 * the fade start and the right arrow. On load the control registers itself in the view model's
 * naviCtrl, and the entrance and right-arrow clicks also send report events.
 */
using Zenterix.HomePageEx2.ViewModel;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.HomePageEx2.View.Navigation
{
    /// <summary>
    /// NavigationCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class NavigationCtrl
    {
        public NavigationCtrl()
        {
            InitializeComponent();

            Loaded += NavigationCtrl_Loaded;
            SizeChanged += NavigationCtrl_SizeChanged;
        }

        private void NavigationCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            HomePageVM.Instance.naviCtrl = this;
        }

        private void NavigationCtrl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // When the content is narrower than NaviScrollerWidth there is spare room, so the
                // shown index moves back one step per 90 units of it: width 800 and extent 620
                // give (800-620)/90 = 2 steps.
                if (sc.ExtentWidth < HomePageVM.Instance.NaviScrollerWidth)
                {
                    if (HomePageVM.Instance.iNavShowIndex == 0)
                    {
                        return;
                    }

                    int addIndex = (int)((HomePageVM.Instance.NaviScrollerWidth - sc.ExtentWidth) / 90);

                    // Reaching zero or below clamps to the first entry and sets bFirstNaviShow.
                    if (HomePageVM.Instance.iNavShowIndex - addIndex <= 0)
                    {
                        HomePageVM.Instance.iNavShowIndex = 0;
                        HomePageVM.Instance.bFirstNaviShow = true;
                    }
                    else
                    {
                        HomePageVM.Instance.iNavShowIndex -= addIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("NavigationCtrl_SizeChanged error:" + ex.Message);
            }
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (e.Delta > 0)
                {
                    LeftScroll();
                }
                else if (e.Delta < 0)
                {
                    RightScroll();
                }

                // Marking the event handled stops the ScrollViewer from also scrolling on its own.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("ScrollViewer_PreviewMouseWheel error:" + ex.Message);
            }
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                HomePageVM.Instance.CreateWnd();
                List<Tuple<string, string>> param = null;
                WelriTo.ReportEventWithPropParam("click/homepage_morecategory_entrance", "点击首页分类管理入口", param, "首页", "");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Image_MouseLeftButtonUp error:" + ex.Message);
            }
        }

        private void LeftScroll()
        {
            try
            {
                HomePageVM.Instance.ShowFirstNavi(true);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("LeftScroll error:" + ex.Message);
            }
        }
        private void RightScroll()
        {
            try
            {
                // Scrolling right is allowed only while the content is wider than
                // NaviScrollerWidth.
                if (sc.ExtentWidth > HomePageVM.Instance.NaviScrollerWidth)
                {
                    HomePageVM.Instance.ShowFirstNavi(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("RightScroll error:" + ex.Message);
            }
        }

        private void Left_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            LeftScroll();
        }

        private void Right_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The report is sent even when RightScroll moved nothing.
            RightScroll();
            {
                List<Tuple<string, string>> param = null;
                WelriTo.ReportEventWithPropParam("click/homepage_tab_more", "点击首页更多TAB按钮", param, "首页", "");
            }
        }

        private void sc_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (sc.ExtentWidth < HomePageVM.Instance.NaviScrollerWidth)
            {
                HomePageVM.Instance.NaviOpacityStart = 1.0f;
                RihgtBtn.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (HomePageVM.Instance.NaviScrollerWidth != 0)
                {
                    // The fade starts 20 units before the right edge, expressed as a fraction of
                    // the width: 800 gives 780/800 = 0.975; the zero check avoids dividing by
                    // zero.
                    HomePageVM.Instance.NaviOpacityStart = (HomePageVM.Instance.NaviScrollerWidth - 20) / HomePageVM.Instance.NaviScrollerWidth;
                }
                RihgtBtn.Visibility = Visibility.Visible;
            }

            // Runs on every scroll change, whether or not the content fits.
            HomePageVM.Instance.StartReportNaviTimer();
        }
    }
}
