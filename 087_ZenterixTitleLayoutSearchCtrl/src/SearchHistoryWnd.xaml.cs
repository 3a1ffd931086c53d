/*
 * Handles clicks in the search history and hot-keyword panel, sharing the SearchViewModel
 * singleton with the search box. Clicking a history entry or a hot word reads the query from the
 * clicked element's Tag and posts GoView on CommImpl. It then posts the search-page activity and
 * the query on the local bus, reports the click under its category and records the query. Delete
 * buttons remove one record or all of them through the view model. A separate handler takes a
 * HotKeyWithIndex from the Tag and either switches room or opens a category listing, depending on
 * the word type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.TitleLayout.SearchCtrl.ViewModel;
using Wup.Jce;
using Zenterix.Utility.DebugInfo;
using MsgBus.LocalComm;
using MsgBus;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Web;
using Zenterix.MessageBus.CmdPage;
using Zenterix.TitleLayout.SearchCtrl.Model;

namespace Zenterix.TitleLayout.SearchCtrl
{
    /// <summary>
    /// SearchHistoryWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SearchHistoryWnd : UserControl
    {
        public SearchHistoryWnd()
        {
            InitializeComponent();
            this.DataContext = SearchViewModel.Instance();
        }
      

        private void ItemSearch_Click(object sender, RoutedEventArgs e)
        {
                  
            try 
            {
                // A sender that is not a FrameworkElement yields null, and str.Length then throws;
                // a null Tag throws in ToString. Both are caught and logged, and an empty Tag
                // returns.
                string str=(sender as FrameworkElement)?.Tag.ToString();
               if (str.Length <= 0)
                {
                    return;
                }
                //换页需要先切回首页
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new GoView());
                // The page is switched and the query delivered in one local-bus post, as in
                // SearchControl._search.
                CommActivity activity = new CommActivity { iActivityType = CommActivity.ActivityType.SearchPage };
                SearchPage _searchPage = new SearchPage { sSearch = str };
                global::MsgBus.LocalCommImpl.Instance().PostMessage(
                 new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.NotifyActivityChanged, activity),
                 new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.ToSearchPage, _searchPage));
                // Reported under "History"; HotKey_Click is the same apart from the "HotSearch"
                // category.
                SearchViewModel.Instance().ReportClickEvent("History", str);
                SearchViewModel.Instance().insertRecord(str);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }
        //热词
        private void HotKey_Click(object sender, RoutedEventArgs e)
        {
       
           try
           {
               string str = (sender as FrameworkElement)?.Tag.ToString();
               if (str.Length<=0)
               {
                   return;
               }
               //换页需要先切回首页
               Zenterix.MessageBus.CommImpl.Impl.PostMessage(new GoView());
               CommActivity activity = new CommActivity { iActivityType = CommActivity.ActivityType.SearchPage };
               SearchPage _searchPage = new SearchPage { sSearch =str};
               global::MsgBus.LocalCommImpl.Instance().PostMessage(
                new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.NotifyActivityChanged, activity),
                new KeyValuePair<LocalCommDefine, Object>(LocalCommDefine.ToSearchPage, _searchPage));
               SearchViewModel.Instance().ReportClickEvent("HotSearch", str);
               SearchViewModel.Instance().insertRecord(str);
           }
            catch (Exception ex)
           {
               DebugView.WriteLine(ex.Message);
           }
        }


        private void DelRecord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            
                string str=(sender as FrameworkElement)?.Tag.ToString();
                // The Tag text is passed unchecked, so a non-FrameworkElement sender gives
                // DeleteRecord a null.
                SearchViewModel.Instance().DeleteRecord(str);
            }
            catch(Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }

        }

        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
          try
          {
              SearchViewModel.Instance().DeleteAllRecord();
             

          }
            catch (Exception ex)
          {
              DebugView.WriteLine("clearAllHistory_PreviewMouseLeftButtonUp " + ex.Message);
          }
        }

        //Enter键搜索
        private void enter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only a HotKeyWithIndex Tag is handled; anything else returns.
                HotKeyWithIndex _modle =(sender as FrameworkElement)?.Tag as HotKeyWithIndex;
                if (_modle==null)
                {
                    return;
                }

                // Type 1 needs a positive lPid to switch room, and type 2 needs a positive lId for
                // the category listing. Any other case returns without recording.
                if (1 == _modle.iWordType)
                {
                    if (_modle.lPid > 0)
                    {
                        global::MsgBus.CenterInfo.Instance().SwitchRoom(_modle.lPid, 0, 0, "");
                    }
                    else//未获取pid
                    {
                        return;
                    }
                }
                else if (2 == _modle.iWordType && _modle.lId > 0)
                {
                    // An lId beyond the int range makes Convert.ToInt32 throw OverflowException,
                    // which is caught and logged.
                    int iCateId = Convert.ToInt32(_modle.lId);
                    global::MsgBus.CenterInfo.Instance().CommLives(iCateId, _modle.HotKey);
                }
                else
                {
                    return;
                }
                // Reached only after a room switch or category call, so only acted-on words are
                // recorded.
                SearchViewModel.Instance().insertRecord(_modle.HotKey);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine("hotkeyenter_PreviewMouseLeftButtonDown" + ex.Message.ToString());
            }

        }

       
      



    }
}
