/*
 * Code-behind for a navigation-bar search box. The first click on the box builds a popup that
 * holds a search-history panel and a suggestion panel. The popup shows history while the box is
 * empty and suggestions once it has text. Typing starts a 500 ms timer whose tick asks the shared
 * SearchCtrlVm singleton for suggestions, and the Up and Down keys move through the suggestion
 * list with wrap-around. Enter or the button runs a search: it prefers the selected suggestion,
 * then the typed text, then the view model's hot keyword, records the query and hands it to
 * SearchVM. The popup is closed on focus loss, by a polling timer, when the main window moves and
 * on unload.
 */
using BelvaTra;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DaldeVio.Module.Search.Model;
using Zenterix.SearchPage.ViewModel;
using Zenterix.SearchPage.ViewModel.SearchResult;
using ColorTextModel = DaldeVio.Module.Search.Model.ColorTextModel;

namespace Zenterix.SearchPage
{
	/// <summary>
	/// 导航栏搜索控件，顶部搜索历史与关键词搜索提示
	/// </summary>
	public partial class SearchCtrl
	{
		/// <summary>
		/// Focus poll started on each click of the box; every tick checks keyboard focus and, once
		/// the box has lost it, closes the popup and stops itself.
		/// </summary>
		private DispatcherTimer SearchHisWndTimer;
		/// <summary>
		/// Delays the suggestion request after key releases or text pushed from the view model;
		/// each tick stops the timer, so one start produces at most one request.
		/// </summary>
		private DispatcherTimer AssociateSearchTimer;
		/// <summary>
		/// Created lazily by CreatePopup on the first click and null before that, which is why most
		/// handlers return early when it is null.
		/// </summary>
		private Popup SearchHisWnd;
		private SearchHistoryWnd SearchHistoryWindow;
		private AssociateResultWnd associateWnd;
		/// <summary>
		/// Border colour while the mouse is over Main; _brush below is the translucent white used
		/// when it leaves.
		/// </summary>
		private readonly Brush _hoverBrush=new SolidColorBrush(Color.FromRgb(255, 215, 54));
		private readonly Brush _brush=(Brush)new BrushConverter().ConvertFromString("#24FFFFFF");
		public SearchCtrl()
		{
			InitializeComponent();

            // The control, both popup panels and the timer callbacks all share this one view model
            // instance.
            this.DataContext = SearchCtrlVm.Instance();
            this.UseLayoutRounding = true;
            try
            {
                AssociateSearchTimer = new System.Windows.Threading.DispatcherTimer();
                AssociateSearchTimer.Interval = TimeSpan.FromMilliseconds(500); //500毫秒=0.5秒
                AssociateSearchTimer.Tick += AssociateSearchTimer_Tick;

                SearchHisWndTimer = new System.Windows.Threading.DispatcherTimer();
                SearchHisWndTimer.Interval = TimeSpan.FromMilliseconds(500); //500毫秒=0.5秒
                SearchHisWndTimer.Tick += SearchHisWndTimer_Tick;

                //给搜索框赋值
                SearchCtrlVm.Instance().SetSearchBoxContentAct = (string str) =>
                {
                    try
                    {
                        TbSearch.Text = str;
                        if (TbSearch.Text != "" && AssociateSearchTimer != null)
                        {
                            AssociateSearchTimer.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                };
               
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter searches; every other key is handled by tbSearch_KeyUp.
            if (e.Key == Key.Enter)
            {
                DoSearch();
            }
        }

        private void OnSearchClick(object sender, RoutedEventArgs e)
        {
            DoSearch();

            //顶部导航栏 点击
            var map = new List<Tuple<string, string>>();
            map.Add(new Tuple<string, string>("navi_name", $"{"搜索按钮"}"));
            BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", map, "通用页面", "顶部导航");
        }

        /// <summary>
        /// 创建搜索框和联想关键词的PopupWin对象
        /// </summary>
        private void CreatePopup()
        {
            try
            {
                // Builds the popup once; later calls do nothing and reuse the same popup and
                // panels.
                if (SearchHisWnd == null)
                {
                    // StaysOpen is true, so clicking elsewhere does not close the popup by itself.
                    // Closing is left to the focus poll, lost focus, window moves, unload,
                    // DoSearch and the history panel's CloseAction. The offsets shift it a few
                    // pixels relative to Main.
                    SearchHisWnd = new Popup
                    {
                        IsOpen = false,
                        StaysOpen = true,
                        AllowsTransparency = true,
                        HorizontalOffset = -6,
                        VerticalOffset = -2,
                        PlacementTarget = Main
                    };
                    SearchHisWnd.Opened += SearchHisWnd_Opened;
                    SearchHisWnd.Closed += SearchHisWnd_Closed;

                    var wndContainter = new Grid();
                    SearchHisWnd.Child = wndContainter;

                    #region searchwindow与associatewindow
                    //创建搜索浮动窗
                    SearchHistoryWindow = new SearchHistoryWnd();
                    wndContainter.Children.Add(SearchHistoryWindow);
                    // The history panel can ask to close the popup. The close is queued on the UI
                    // thread and re-checks the popup for null when it runs.
                    SearchHistoryWindow.CloseAction += () =>
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            if (SearchHisWnd == null)
                            {
                                return;
                            }
                            //关闭搜索浮动窗
                            SearchHisWnd.IsOpen = false;
                        });
                    };

                    //创建关键词联想窗
                    associateWnd = new AssociateResultWnd();
                    // Clears the suggestion selection whenever this panel is hidden, so DoSearch
                    // does not pick up a selection left from an earlier list.
                    associateWnd.IsVisibleChanged += associateWnd_IsVisibleChanged;
                    wndContainter.Children.Add(associateWnd);

                    // Starts with history shown; RefreshSearchWnd switches the panels from then
                    // on.
                    SearchHistoryWindow.Visibility = Visibility.Visible;
                    associateWnd.Visibility = Visibility.Collapsed;
                    #endregion

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 搜索窗口打开时的处理
        /// </summary>
        private void SearchHisWnd_Opened(object sender, EventArgs e)
        {
            // Both panels are bound to the view model only while the popup is open;
            // SearchHisWnd_Closed clears their bindings again.
            SearchHistoryWindow.DataContext = SearchCtrlVm.Instance();
            associateWnd.DataContext = SearchCtrlVm.Instance();
            // Syncs the panels with text typed before the popup opened.
            RefreshSearchWnd();
        }

        /// <summary>
        /// 搜索窗口关闭时的处理
        /// </summary>
        private void SearchHisWnd_Closed(object sender, EventArgs e)
        {
            SearchHistoryWindow.DataContext = null;
            associateWnd.DataContext = null;
        }


        /// <summary>
        /// 输入框字符变化时的处理
        /// </summary>
        private void tbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            RefreshSearchWnd();
        }

        /// <summary>
        /// 刷新搜索导航栏
        /// 当搜索文本为空时显示搜索历史记录，不为空时显示联想关键词
        /// </summary>
        private void RefreshSearchWnd()
        {
            try
            {
                // Text changes before the first click have no panels to toggle.
                if (SearchHisWnd == null)
                {
                    return;
                }
                //当搜索文本为空时显示搜索历史记录，不为空时显示联想关键词
                if (TbSearch.Text.Length == 0)
                {
                    // Switches only when the state differs. Typing "a" into an empty box hides
                    // history and shows suggestions; further characters change nothing until the
                    // box is empty again.
                    if (SearchHistoryWindow.Visibility != Visibility.Visible)
                    {
                        //设置搜索浮动窗隐藏可见状态
                        SearchHistoryWindow.Visibility = Visibility.Visible;
                        associateWnd.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    if (SearchHistoryWindow.Visibility != Visibility.Collapsed)
                    {
                        SearchHistoryWindow.Visibility = Visibility.Collapsed;
                        associateWnd.Visibility = Visibility.Visible;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 处理搜索事件
        /// </summary>
        private void DoSearch()
        {
            try
            {
                // The query stays empty unless a suggestion, the typed text or the hot keyword
                // fills it.
                string query = "";
                bool isSuggest = false;
                if (SearchHisWnd != null)
                {
                    //立即关闭窗口不显示
                    SearchHisWnd.IsOpen = false;

                    // A highlighted suggestion wins over whatever is typed in the box.
                    if (associateWnd.associateView.SelectedItem != null)
                    {
                        var searchItem = associateWnd.associateView.SelectedItem as ColorTextModel;
                        // If the selected item is not a ColorTextModel, the method returns without
                        // navigating, although the popup has already been closed.
                        if (searchItem == null) return;
                        query = searchItem.text;

                        //记录最近搜索
                        SearchCtrlVm.Instance().InsertRecord(searchItem.text);
                        // Writing the chosen suggestion into the box also raises TextChanged.
                        TbSearch.Text = searchItem.text;
                        isSuggest = true;
                    }
                }
                if (!isSuggest)
                {
                    // An empty box falls back to the hot keyword shown in the control, and that
                    // keyword becomes the query. If it is empty too, nothing is recorded and the
                    // query stays "".
                    if (TbSearch.Text.Length < 1)
                    {
                        TbSearch.Text = SearchCtrlVm.Instance().HotKeyShowInSearchCtrl;
                    }
                    if (TbSearch.Text.Length > 0)
                    {
                        query = TbSearch.Text;
                        //记录最近搜索
                        SearchCtrlVm.Instance().InsertRecord(TbSearch.Text);
                    }
                }

                //跳转到搜索结果页面
                SearchVM.Instance.GoToSearch(query);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 联想关键词定时器事件
        /// </summary>
        private void AssociateSearchTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stops first so the timer fires once per start, not every 500 ms.
                AssociateSearchTimer.Stop();
                // The request is skipped when the box was emptied during the delay.
                if (TbSearch.Text.Length > 0)
                {
                    SearchCtrlVm.Instance().GetAssociateAndHotKeyWord(TbSearch.Text.ToString());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }


        }

        /// <summary>
        /// 历史搜索记录定时器事件
        /// </summary>
        private void SearchHisWndTimer_Tick(object sender, EventArgs e)
        {
            try
            {

                //如果搜索框不为光标焦点隐藏掉
                if (!TbSearch.IsKeyboardFocused)
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            if (SearchHisWnd != null)
                            {
                                SearchHisWnd.IsOpen = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.Message);
                        }
                    });
                    // Stopped right away, while the queued close runs later on the UI thread.
                    SearchHisWndTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }


        }


        private void TbSearchLostFocus()
        {
            try
            {
                // The close is queued rather than done inline, and the null check runs when it
                // executes.
                Helper.InvokeOnUIAsync(() =>
                 {
                     if (SearchHisWnd != null)
                     {
                         SearchHisWnd.IsOpen = false;
                     }
                 });
            }

            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }



        }
        /// <summary>
        /// 输入框键盘事件
        /// </summary>
        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Any key release with non-empty text, arrow keys included, starts the suggestion
                // timer.
                if (TbSearch.Text != "" && AssociateSearchTimer != null)
                {
                    AssociateSearchTimer.Start();
                }
                // Arrow keys only navigate while the suggestion panel is showing.
                if (associateWnd.Visibility==Visibility.Visible)
                {
                    if (e.Key == Key.Up)
                    {
                        tbSearch_KeyUPAndDown("Up");
                    }
                    else if (e.Key == Key.Down)
                    {
                        tbSearch_KeyUPAndDown("Down");
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        /// <summary>
        /// Takes "Up" or "Down" as strings; any other value changes nothing.
        /// </summary>
        private void tbSearch_KeyUPAndDown(string _key)
        {
            try
            {
                if (string.IsNullOrEmpty(_key))
                {
                    return;
                }
                // Nothing to move through when the list is missing or empty.
                if (!(associateWnd.associateView == null || associateWnd.associateView.Items.Count <= 0))
                {

                    int index = associateWnd.associateView.SelectedIndex;
                    int total = associateWnd.associateView.Items.Count;
                    if (_key == "Up")
                    {
                        // Up does nothing without a selection. With one, it moves back and wraps:
                        // with 5 items, Up from index 0 selects 4.
                        if (associateWnd.associateView.SelectedItem == null)
                            return;

                        if (index == 0)
                        {
                            associateWnd.associateView.SelectedIndex = total - 1;
                        }
                        else
                        {
                            associateWnd.associateView.SelectedIndex = index - 1;
                        }
                    }
                    else if (_key == "Down")
                    {
                        // Down with no selection starts at index 0. Otherwise it moves forward and
                        // wraps: with 5 items, Down from index 4 selects 0.
                        if (associateWnd.associateView.SelectedItem == null)
                        {
                            associateWnd.associateView.SelectedIndex = 0;
                        }
                        else
                        {
                            if (index == total - 1)
                            {
                                associateWnd.associateView.SelectedIndex = 0;
                            }
                            else
                            {
                                associateWnd.associateView.SelectedIndex = index + 1;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 文本输入框鼠标单击
        /// </summary>
        private void tbSearch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Each click creates the popup if needed and opens it.
                CreatePopup();
                if (SearchHisWnd == null)
                {
                    return;
                }
                SearchHisWnd.IsOpen = true;
                // Requests suggestions at once, without the timer delay, passing "" when the box
                // is empty.
                if (TbSearch.Text.Length > 0)
                {
                    SearchCtrlVm.Instance().GetAssociateAndHotKeyWord(TbSearch.Text.ToString());
                }
                else
                {
                    SearchCtrlVm.Instance().GetAssociateAndHotKeyWord("");
                }

                // Starts the focus poll that later closes the popup once the box loses focus.
                if (!SearchHisWndTimer.IsEnabled)
                {
                    SearchHisWndTimer.Start();
                }

                // Pauses the view model's hot-keyword refresh while the box is in use;
                // tbSearch_IsKeyboardFocusedChanged restarts it when focus is lost.
                SearchCtrlVm.Instance().RefreshHotKey.Stop();

                //顶部导航栏 点击
                var map = new List<Tuple<string, string>>();
                map.Add(new Tuple<string, string>("navi_name", $"{"搜索框"}"));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/topnavi", "点击顶部导航栏", map, "通用页面", "顶部导航");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 文本框失去焦点
        /// </summary>
        private void tbSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancels a pending suggestion request so it does not fire after the box has lost
                // focus.
                if (AssociateSearchTimer != null)
                {
                    AssociateSearchTimer.Stop();
                }
                TbSearchLostFocus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 输入框获取/失去焦点处理
        /// </summary>
        private void tbSearch_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isFocused;
                // NewValue holds the new focus state as a boolean. If parsing its text fails,
                // isFocused stays false and the refresh restarts.
                bool.TryParse(e.NewValue.ToString(), out isFocused);
                //文本框失去焦点时开始轮询
                if (!isFocused)
                {
                    SearchCtrlVm.Instance().RefreshHotKey.Start();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void associateWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {

                // Compares text forms, so the branch runs when the panel's new IsVisible value is
                // false.
                if (e.NewValue.ToString() == false.ToString())
                {
                    // -1 leaves the list with no selection.
                    associateWnd.associateView.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup is placed relative to Main and stays open, so any move of the main
                // window closes it through MainWnd_LocationChanged.
                var main = Application.Current.MainWindow;
                if (main != null)
                    main.LocationChanged += MainWnd_LocationChanged;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unloading before the first click has no popup to close.
                if (SearchHisWnd == null)
                {
                    return;
                }
                SearchHisWnd.IsOpen = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (SearchHisWnd == null)
                {
                    return;
                }
                // Closes only an open popup; moving the window while it is closed does nothing.
                if (SearchHisWnd.IsOpen)
                {
                    SearchHisWnd.IsOpen = false;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Main_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The mouse-enter and mouse-leave handlers swap Main's border between the two readonly
            // brushes defined as fields.
            Main.BorderBrush = _hoverBrush;
        }

        private void Main_OnMouseLeave(object sender, MouseEventArgs e)
        {
            Main.BorderBrush = _brush;
        }
    }
}
