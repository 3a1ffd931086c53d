/*
 * Code-behind for a video card in search results. Hovering over bgBorder shows three overlays and
 * leaving collapses them. On load, the card takes the SearchVM singleton and stores its border's
 * top margin in a static field shared by all video cards. A left press on a card bound to a
 * MomentInfo asks the view model to show that video. It then reports a click whose page name and
 * index depend on the selected tab.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.SearchPage.ViewModel;
using BelvaTra;
using BelvaTra.Report;

namespace Zenterix.SearchPage
{
    /// <summary>
    /// VideoShowControl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoShowControl : UserControl
    {
        /// <summary>
        /// The size constants and layout statics are class-wide, so all video cards share one set.
        /// </summary>
        public static readonly double _normalWidth = 235;
        public static readonly double _normalHeight = 132;
        public static readonly double _gapWidth = 8;
        public static double ItemWidth = 0;
        public static double ItemHeight = 0;
        public static int LineNum = 0;
        public static double MarginHor = 0;

        /// <summary>
        /// Assigned in the Loaded handler, not in the constructor, and then used by the click
        /// handler.
        /// </summary>
        private SearchVM _vm;
        public VideoShowControl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            Loaded += GameShowControl_Loaded;
            Unloaded += VideoShowControl_Unloaded;
        }

        private void VideoShowControl_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void GameShowControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Fetches the same SearchVM singleton that the click handler later reads through _vm.
            _vm = SearchVM.Instance;
            // Each loaded card overwrites the shared MarginHor.
            MarginHor = bgBorder.Margin.Top;
            FindParent<SearchView>(this);

        }

        #region FindParentControl
        /// <summary>  
        /// 获取指定类型的父控件。  
        /// </summary>  
        /// <typeparam name="T">指定的类型。</typeparam>  
        /// <param name="child">一个可视化对象，继续向上递归即可获取指定类型的父级对象。</param>  
        /// <returns></returns>  
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            // Climbs the visual tree recursively from the parent and returns default(T), which is
            // null, at the root.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return default(T);

            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }
        #endregion

        private void bgBorder_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The three overlays are shown together on enter and collapsed together on leave.
            aminbg.Visibility = Visibility.Visible;
            amin.Visibility = Visibility.Visible;
            cardBack.Visibility = Visibility.Visible;
        }

        private void bgBorder_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            aminbg.Visibility = Visibility.Collapsed;
            amin.Visibility = Visibility.Collapsed;
            cardBack.Visibility = Visibility.Collapsed;
        }

        //点击封面
        private void SelectVideo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (DataContext != null)
                {
                    var _momentInfo = DataContext as ZENTERIX.MomentInfo;
                    if (_momentInfo == null)
                        return;
                    // The video is opened by its lVid from tVideoInfo before reporting, so the
                    // report never blocks playback.
                    _vm.ShowSelectedVideo(_momentInfo.tVideoInfo.lVid, _momentInfo.sTitle);
                    int indexpos = -1 ;
                    string tabname = "";
                    // Tab 0 is the summary tab and any other value is the anchor tab. The check
                    // reads the singleton directly, which is the same object as _vm.
                    if (SearchVM.Instance.iSelectedTab == 0)
                    {
                        tabname = "综合/视频卡片";
                        // The summary tab reports the card's position in vSummaryVideoInfo.
                        indexpos = _vm.vSummaryVideoInfo.IndexOf(_momentInfo);
                    }
                    else
                    {
                        tabname = "主播/视频卡片";
                        // Other tabs report the position within vVideoInfo.
                        indexpos = _vm.vVideoInfo.IndexOf(_momentInfo);
                    }
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/video_card", "点击视频卡片", new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("vid", _momentInfo.tVideoInfo.lVid.ToString()),
                        new Tuple<string, string>("indexpos", indexpos.ToString()),
                    }, "搜索结果页", tabname);
                }
            }
            catch (System.Exception)
            {
                // Any exception in the press handler is swallowed without logging.
                return;
            }
        }
    }
}
