/*
 * Code-behind for a game category card in search results. When loaded, it copies the top margin of
 * bgBorder into a static field that all cards share. A left press on the card, when its
 * DataContext is an SSGameInfo, first reports a click event. The event carries the game id and the
 * card's position in SearchVM.vClassInfoShow. The card then asks SearchVM to open that game's live
 * list.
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
    /// GameCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class GameCtrl
    {
        /// <summary>
        /// These statics are shared by every GameCtrl instance. The width and margin are fixed
        /// constants, and the rest are class-wide layout values rather than per-card state.
        /// </summary>
        public static readonly double _normalWidth = 170;
        public static readonly double _normalMargin = 17;
        public static double ItemWidth = 0;
        public static double ItemHeight = 0;
        public static int LineNum = 0;
        public static double MarginHor = 0;
        public GameCtrl()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            Loaded += GameCtrl_Loaded;
            Unloaded += GameCtrl_Unloaded;
        }

        private void GameCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void GameCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            // Every card that loads overwrites the shared MarginHor with its own border's top
            // margin.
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
            // Walks up the visual tree one parent at a time and returns the first ancestor of type
            // T. The child itself is never tested. Reaching the root returns null.
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);
            if (parentObject == null)
                return null;

            T parent = parentObject as T;
            if (parent != null)
                return parent;
            else
                return FindParent<T>(parentObject);
        }
        #endregion
        //点击图片
        private void Grid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (DataContext != null)
                {
                    // Cards bound to any other data type ignore the press.
                    ZENTERIX.SSGameInfo info = DataContext as ZENTERIX.SSGameInfo;
                    if (info == null)
                        return;
                    // The position is the card's index in vClassInfoShow.
                    BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/game_card", "点击品类卡片", new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("game_id", info.iGameId.ToString()),
                        new Tuple<string, string>("indexpos", SearchVM.Instance.vClassInfoShow.IndexOf(info).ToString())
                    }, "搜索结果页", "综合/品类卡片");
                    // Navigation runs after the report, so an exception while reporting is caught
                    // below and the navigation is skipped.
                    SearchVM.Instance.GoToLives(info.iGameId, info.sGameName);
                }
            }
            catch (System.Exception)
            {
                return;
            }
        }
    }
}
