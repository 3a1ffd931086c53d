/*
 * Code-behind for a live-channel card in search results. Hovering over bgBorder shows three
 * overlay elements and leaving hides them. When loaded, the card stores its border's top margin in
 * a static field shared by all cards. A left press on a card bound to a LiveChannelInfo first asks
 * the shared SearchVM, captured in the constructor, to open the presenter's room. It then reports
 * a click event. The event's page name and index depend on the selected tab: 0 is the summary tab
 * and any other value is the anchor tab.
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
    /// GameShowControl.xaml 的交互逻辑
    /// </summary>
    public partial class GameShowControl
    {
        /// <summary>
        /// The size constants and the mutable layout statics are class-wide, so every
        /// GameShowControl instance sees the same values.
        /// </summary>
        public static readonly double _normalWidth = 235;
        public static readonly double _normalHeight = 132;
        public static readonly double _gapWidth = 8;
        public static double ItemWidth = 0;
        public static double ItemHeight = 0;
        public static int LineNum = 0;
        public static double MarginHor = 0;
        /// <summary>
        /// Captured once in the constructor from the SearchVM singleton and used by the click
        /// handler.
        /// </summary>
        private SearchVM _vm;
        public GameShowControl()
        {
            _vm = SearchVM.Instance;
            InitializeComponent();
            UseLayoutRounding = true;
            Loaded += GameShowControl_Loaded;
            Unloaded += GameShowControl_Unloaded;
        }

        private void GameShowControl_Unloaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void GameShowControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each loaded card overwrites the shared MarginHor.
            MarginHor = bgBorder.Margin.Top;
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
            // This is a recursive upward walk that starts at the parent. At the root it returns
            // default(T), which is null because T is constrained to the reference type
            // DependencyObject.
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
            // All three overlays switch together on hover and are collapsed again on leave, so
            // they take up no layout space when hidden.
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

        private void bgBorder_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (DataContext != null)
                {
                    ZENTERIX.LiveChannelInfo info = DataContext as ZENTERIX.LiveChannelInfo;
                    if (info == null)
                        return;
                    // The room opens before reporting starts, so a failure while building the
                    // report cannot block navigation. If GoToRoom itself throws, nothing is
                    // reported.
                    _vm.GoToRoom(true, info.lPresenterUid);
                    // -1 stays as the index only if a branch below fails to assign one.
                    int indexpos = -1;
                    string pagename = "";
                    if (_vm.iSelectedTab == 0)
                    {
                        pagename = "综合/直播卡片";
                        // The summary tab reports the card's position in vSummarySubChannelInfo as
                        // it stands.
                        indexpos = _vm.vSummarySubChannelInfo.IndexOf(info);
                    }
                    else
                    {
                        pagename = "主播/直播卡片";
                        // Anchor-tab results are paged 60 per page, so the index is made absolute.
                        // For example, current page 2 and position 5 give 5 + 2 * 60 = 125.
                        indexpos = _vm.vSubChannelInfo.IndexOf(info) + _vm.iLiveCurrentPage * 60;
                    }
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("anchor_uid", info.lPresenterUid.ToString()),
                        new Tuple<string, string>("game_id", info.iGameId.ToString()),
                        new Tuple<string, string>("indexpos", indexpos.ToString())
                    }, "搜索结果页", pagename);
                }
            }
            catch (System.Exception)
            {
                // Any exception is swallowed, so a failed click neither crashes the list nor gets
                // logged.
                return;
            }
        }
    }
}
