/*
 * Implements a WPF search box whose state is shared with the history panel through the
 * SearchViewModel singleton. Typing starts a 500 ms timer, and when it fires the view model is
 * asked for associated and hot keywords for the current text; Up and Down move the selection in
 * the suggestion list. Enter or the search button submits the query: the selected suggestion
 * first, then the typed text, then the view model's hot keyword. The query is recorded, and two
 * local-bus messages are posted to switch to the search page and carry the query. Clicking the box
 * opens the history popup, and a second timer closes it once the box loses keyboard focus; moving
 * the main window and unloading the control also close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.TitleLayout.SearchCtrl.ViewModel;
using Zenterix.TitleLayout.SearchCtrl.Model;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.Utility.DebugInfo;
using MsgBus;
using MsgBus.LocalComm;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Threading;

namespace Zenterix.TitleLayout.SearchCtrl
{
    /// <summary>
    /// SearchControl.xaml 的交互逻辑
    /// </summary>
    public partial class SearchControl : UserControl
    {
        /// <summary>
        /// Started when the box is clicked, then checked every 500 ms; it closes the history popup
        /// and stops itself only once tbSearch no longer has keyboard focus.
        /// </summary>
        private DispatcherTimer SearchHisWndTimer;
        /// <summary>
        /// Started on key-up with non-empty text and stopped first thing in its tick, so each start
        /// yields at most one keyword lookup 500 ms later; losing focus stops it before that.
        /// </summary>
        private DispatcherTimer AssociateSearchTimer;
        public SearchControl()
        {
            InitializeComponent();
            // The history panel binds to the same singleton, so records and keywords changed here
            // show up there too.
            this.DataContext = SearchViewModel.Instance();
            
            // A failure while creating the timers or registering on the buses is only logged, and
            // the constructor still completes.
            try
            {
                AssociateSearchTimer = new DispatcherTimer();
                AssociateSearchTimer.Interval = TimeSpan.FromMilliseconds(500);
                AssociateSearchTimer.Tick += new EventHandler(AssociateSearchTimer_Tick);
                SearchHisWndTimer = new DispatcherTimer();
                SearchHisWndTimer.Interval = TimeSpan.FromMilliseconds(500);
                SearchHisWndTimer.Tick += new EventHandler(SearchHisWndTimer_Tick);
                // A click anywhere in the main window moves focus from the text box to SearchBtn,
                // which in turn lets the popup timer close the history and restarts hot-key
                // refresh.
                CommImpl.Impl.Register(typeof(MainWindowClickedNotice),
                    (o) =>
                    {
                        try
                        {
                            if (o is MainWindowClickedNotice && SearchBtn != null)
                            {
                                TbSearchLostFocus();
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugView.WriteLine(ex.Message);
                        }
                    });
                // A ToSearchPage message with a query puts that query into the box and then takes
                // focus away from it.
                global::MsgBus.LocalCommImpl.Instance().Register(LocalCommDefine.ToSearchPage, (uri, pk) =>
                    {
                        try
                        {
                            SearchPage searchPage = pk as SearchPage;
                            // The text assignment is queued on the UI thread; a null packet or a
                            // null sSearch leaves the text unchanged.
                            DispatcherHelper.CheckBeginInvokeOnUI(() => { if (searchPage != null && searchPage.sSearch != null) tbSearch.Text = searchPage.sSearch; });
                            if (searchPage != null && SearchBtn != null)
                            {
                                TbSearchLostFocus();           
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugView.WriteLine(ex.Message);
                        }
                    });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        
        private void AssociateSearchTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping before the lookup makes the tick one-shot; with empty text nothing is
                // requested.
                AssociateSearchTimer.Stop();
                if (tbSearch.Text.Length > 0)
                {

                  SearchViewModel.Instance().GetAssociateAndHotKeyWord(tbSearch.Text.ToString());
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("AssociateSearchTimer_Tick" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Moves focus to SearchBtn only if tbSearch is focused at that moment; the check runs
        /// through the UI dispatcher, so bus callbacks can call it.
        /// </summary>
        private void TbSearchLostFocus()
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (tbSearch != null && tbSearch.IsFocused)
                    {
                        SearchBtn.Focus();
                    }
                });
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        private void SearchHisWndTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // While the box still has keyboard focus the tick does nothing, so the timer keeps
                // polling.
                if (tbSearch.IsKeyboardFocused != true)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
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
                           DebugView.WriteLine(ex.Message);
                       }
                   });
                    // The timer stops right away, while the popup close is queued on the
                    // dispatcher.
                    SearchHisWndTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void Search_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Every key-up with text, arrows included, starts the lookup timer again.
                if (tbSearch.Text != "" && AssociateSearchTimer != null)
                {
                    AssociateSearchTimer.Start();
                }
                // Arrow keys navigate only while the suggestion window is visible; Enter is
                // handled in KeyDown.
                if (associateWnd.Visibility == System.Windows.Visibility.Visible)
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
                DebugView.WriteLine("Search_KeyUp " + ex.Message.ToString());
            }
        }

        private void Search_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Enter)
                {
                    _search();
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("Search_KeyUp " + ex.Message.ToString());
            }
        }
 
       /// <summary>
       /// Moves the suggestion selection with wrap-around, e.g. with 5 items: Up at index 0 goes to
       /// 4, Down at 4 goes to 0, Down with nothing selected goes to 0, and Up with nothing
       /// selected does nothing.
       /// </summary>
       private void tbSearch_KeyUPAndDown(string _key)
        {
            try
            {
                if (string.IsNullOrEmpty(_key))
                {
                    return;
                }
                // An empty list returns here, which also keeps iCount - 1 from becoming -1 below.
                if (associateWnd.associateView == null || associateWnd.associateView.Items == null || associateWnd.associateView.Items.Count <= 0)
                {
                    return;
                }

                int nSelectIndex = associateWnd.associateView.SelectedIndex;
                int iCount = associateWnd.associateView.Items.Count;

                if (_key == "Up")//上
                {
                    if (associateWnd.associateView.SelectedItem == null)
                    {
                        return;
                    }

                    if (nSelectIndex == 0)
                    {
                        associateWnd.associateView.SelectedIndex = iCount - 1;
                    }
                    else
                    {
                        associateWnd.associateView.SelectedIndex = nSelectIndex - 1;
                    }
                }
                else if (_key == "Down")//下
                {
                    if (associateWnd.associateView.SelectedItem == null)
                    {
                        associateWnd.associateView.SelectedIndex = 0;
                    }
                    else if (nSelectIndex == iCount - 1)
                    {
                        associateWnd.associateView.SelectedIndex = 0;
                    }
                    else
                    {
                        associateWnd.associateView.SelectedIndex = nSelectIndex + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("tbSearch_KeyUPAndDown " + ex.Message.ToString());
            }
        }

      //点击事件
       private void tbSearch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
       {
           try
           {
               // Clicking the box opens the history popup, reports the click, and requests
               // keywords for the current text and then for an empty string. It then starts the
               // close timer and pauses the view model's hot-key refresh until keyboard focus
               // leaves the box.
               if (SearchHisWnd == null)
               {
                   return;
               }
               SearchHisWnd.IsOpen = true;
               ReportClickEvent("Audience/TopColumn/SearchBar");
               if (tbSearch.Text.Length > 0)
               {
                   
                   SearchViewModel.Instance().GetAssociateAndHotKeyWord(tbSearch.Text.ToString());
               }
               // This empty-string request runs on every click, after any request for the current
               // text.
               SearchViewModel.Instance().GetAssociateAndHotKeyWord("");
               // Starting only when disabled leaves an already running poll untouched.
               if (SearchHisWndTimer.IsEnabled == false)
               {
                   SearchHisWndTimer.Start();
               }
               SearchViewModel.Instance().RefreshHotKey.Stop();
           }
           catch (Exception ex)
           {
               DebugView.WriteLine(ex.Message);
           }
       }



        //点击搜索按钮
       private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            // The click is reported before submitting, so it is sent even if the search itself
            // fails.
            ReportClickEvent("Audience/TopColumn/SearchButton");
            _search();
        }
      
        //搜索
        private void _search()
        {
            try
            {
                // The popup close is queued on the UI thread; the query is chosen below without
                // waiting for it.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (SearchHisWnd == null)
                    {
                        return;
                    }
                    SearchHisWnd.IsOpen = false;
                });
                string _strSearch = "";
                // A highlighted suggestion wins over typed text; a selected item that is not a
                // ColorTextModel ends the search without posting anything.
                if (associateWnd.associateView.SelectedItem != null)//选中或鼠标经过菜单
                {
                  ColorTextModel menuModel = associateWnd.associateView.SelectedItem as ColorTextModel;
                  if (menuModel == null)
                  {
                    return;
                  }

                  _strSearch = menuModel.text;
                  SearchViewModel.Instance().insertRecord(menuModel.text);
                  // With a suggestion the box keeps the chosen text, while the typed-text branch
                  // below clears the box.
                  tbSearch.Text = menuModel.text;
                }
                else//按回车
                {
                    if (tbSearch.Text.Length < 1)//文本框空时搜索热词
                    {
                        // An empty box falls back to the view model's hot keyword; if that is
                        // empty too, the messages below still go out with an empty query.
                        tbSearch.Text = SearchViewModel.Instance().HotKeyShowInSearchCtrl;
                    }
                    if (tbSearch.Text.Length > 0)
                    {
                        _strSearch = tbSearch.Text;
                        SearchViewModel.Instance().insertRecord(tbSearch.Text);
                        tbSearch.Text = "";
                    }
                }
                // The activity change and the query are posted together in a single PostMessage
                // call, activity first.
                CommActivity activity = new CommActivity { iActivityType = CommActivity.ActivityType.SearchPage };
                SearchPage _searchPage = new SearchPage { sSearch = _strSearch};
                global::MsgBus.LocalCommImpl.Instance().PostMessage(
                new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.NotifyActivityChanged, activity),
                new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.ToSearchPage, _searchPage)
                );
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
 
        //窗口加载
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Moving the main window closes the history popup through MainWnd_LocationChanged.
                Window MainWnd = Application.Current.MainWindow;
                if (MainWnd != null)
                {
                    MainWnd.LocationChanged += new EventHandler(MainWnd_LocationChanged); 
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        //窗口卸载
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SearchHisWnd.IsOpen = false;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        //主窗体移动
        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                SearchHisWnd.IsOpen = false;
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Sends a ClickEvent carrying the given key on the CommImpl bus.
        /// </summary>
        private void ReportClickEvent(string strKey)
        {
            Zenterix.MessageBus.CmdReport.ClickEvent _point = new Zenterix.MessageBus.CmdReport.ClickEvent();
            _point.sEventKey = strKey;
            CommImpl.Impl.PostMessage(_point);
        }

      

        private void tbSearch_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Leaving the box cancels a pending keyword lookup.
                if (AssociateSearchTimer != null)
                {
                    AssociateSearchTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("tbSearch_LostFocus" + ex.Message.ToString());
            }
        }

        private void associateWnd_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            try
            {

                // Compares the string form of the new bool; hiding the window clears the
                // selection, so the next submit uses the typed text and the next Down starts at
                // index 0.
                if (e.NewValue.ToString() == false.ToString())
                {
                    
                     associateWnd.associateView.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("associateWnd_IsVisibleChanged" + ex.Message.ToString());
            }
        }

        private void tbSearch_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Losing keyboard focus resumes the hot-key refresh timer that the click handler
                // stopped; any exception here is ignored.
                if (bool.Parse(e.NewValue.ToString())==false)
                {
                        SearchViewModel.Instance().RefreshHotKey.Start();
                    
                }
            }
            catch
            { }
        }
      

      


    }
}
