/*
 * A WPF control for the search dropdown that shows search history, hot search words and a search
 * ad, bound to the shared SearchCtrlVm instance. Clicks on history or hot words start a search or
 * navigation through SearchVM, report a click event through WelriTo, and record the keyword with
 * SearchCtrlVm.InsertRecord. Becoming visible can trigger an ad request, throttled to one per 10
 * seconds, which is built on a scheduler task and handed to a dynamically loaded plugin as bus
 * data. Every handler catches and logs its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Zenterix.SearchPage.Extension;
using DaldeVio.Module.Search.Model;
using Zenterix.SearchPage.ViewModel;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.Shader.Gray;
using PriviZa;
using PriviZa.Req;
using Wup;

namespace Zenterix.SearchPage
{
    /// <summary>
    /// SearchHistoryWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SearchHistoryWnd : UserControl
    {
        public SearchHistoryWnd()
        {
            InitializeComponent();

            UseLayoutRounding = true;
            // The view model is the singleton returned by Instance(), so XAML bindings here read
            // the same state that other users of SearchCtrlVm.Instance() change.
            DataContext = SearchCtrlVm.Instance();

            CloseAdvertiseButton.Click += CloseAdvertiseButton_Click;

            // The handler greys or restores the whole grid when the view model raises this event.
            SearchCtrlVm.Instance().SearchActGrayFilter += OnSearchActGrayFilter;
        }

        private void OnSearchActGrayFilter(bool result)
        {
            // Effect belongs to a UI element, so the assignment is posted to the UI thread.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Null is the default, so a false result removes any grayscale effect already
                    // set.
                    GrayFilter gray = null;
                    if (result)
                    {
                        gray = new GrayFilter();
                    }

                    SearchHistoryWndGrid.Effect = gray;
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.Message);
                }
            });
        }

        private void ItemSearch_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The history keyword comes from the element's Tag; a sender that is not a
                // FrameworkElement gives null and the call is skipped, while a null Tag makes
                // ToString throw, which is logged below.
                var tag = (sender as FrameworkElement)?.Tag.ToString();
                if (null != tag && tag.Length > 0)
                {
                    // Navigation happens before the keyword is recorded and reported, so an
                    // exception from GoToSearch stops both of those steps.
                    SearchVM.Instance.GoToSearch(tag);

                    SearchCtrlVm.Instance().InsertRecord(tag);
                    var lstProper = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("keyword", tag),
                    };
                    WelriTo.ReportEventWithPropParam("click/search_history", "点击搜索历史", lstProper, "通用页面", "顶部导航/搜索浮窗");
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void HotKey_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Hot word entries carry a HotKeyWithIndex tag; other tag types and empty keywords
                // fall through and nothing happens.
                if (((sender as FrameworkElement)?.Tag is HotKeyWithIndex tag) && tag.HotKey.Length > 0)
                {
                    SearchVM.Instance.GoToSearch(tag.HotKey);

                    // indexpos is the position of this tag object in the HotKeyWord collection,
                    // found by IndexOf.
                    var lstProper = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("keyword", tag.HotKey),
                        new Tuple<string, string>("indexpos", SearchCtrlVm.Instance().HotKeyWord.IndexOf(tag).ToString()),
                    };
                    WelriTo.ReportEventWithPropParam("click/hot_search", "点击热搜词", lstProper, "通用页面", "顶部导航/搜索浮窗");

                    SearchCtrlVm.Instance().InsertRecord(tag.HotKey);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void DelRecord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //删除一条记录
                var tag = (sender as FrameworkElement)?.Tag.ToString();
                // The Tag text names the record to remove; no event is reported for a single
                // deletion.
                SearchCtrlVm.Instance().DeleteRecord(tag);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //清空记录
                SearchCtrlVm.Instance().DeleteAllRecord();

                // No property list is passed because clearing involves no keyword.
                WelriTo.ReportEventWithPropParam("click/clean_history", "点击清空搜索历史按钮", null, "通用页面", "顶部导航/搜索浮窗");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// ANCHOR words open a live room by lPid and GAME words open a list by lId. Any other type,
        /// or an id of zero or less, returns early, so nothing is reported and the keyword is not
        /// added to history.
        /// </summary>
        private void enter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if ((sender as FrameworkElement)?.Tag is HotKeyWithIndex tag)
                {
                    if (tag.iWordType == (int) HotKeyWordType.ANCHOR)
                    {
                        if (tag.lPid > 0)
                        {
                            SearchVM.Instance.GoToRoom(true, tag.lPid);

                            var lstProper = new List<Tuple<string, string>>
                            {
                                new Tuple<string, string>("keyword", tag.HotKey),
                                new Tuple<string, string>("indexpos", SearchCtrlVm.Instance().HotKeyWord.IndexOf(tag).ToString()),
                                new Tuple<string, string>("anchor_uid", tag.lPid.ToString()),
                            };
                            WelriTo.ReportEventWithPropParam("click/hot_search_live", "点击热搜词中进入直播间按钮", lstProper, "通用页面", "顶部导航/搜索浮窗");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else if (tag.iWordType == (int) HotKeyWordType.GAME)
                    {
                        if (tag.lId > 0)
                        {
                            // Convert.ToInt32 throws OverflowException when lId is outside the int
                            // range; the catch below logs it and no navigation happens.
                            var gameId = Convert.ToInt32(tag.lId);
                            SearchVM.Instance.GoToLives(gameId, tag.HotKey);
                            var lstProper = new List<Tuple<string, string>>
                            {
                                new Tuple<string, string>("keyword", tag.HotKey),
                                new Tuple<string, string>("indexpos", SearchCtrlVm.Instance().HotKeyWord.IndexOf(tag).ToString()),
                                new Tuple<string, string>("game_id", tag.lId.ToString()),
                            };
                            WelriTo.ReportEventWithPropParam("click/hot_search_game", "点击热搜词中进入列表按钮", lstProper, "通用页面", "顶部导航/搜索浮窗");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    // Reached only after one of the two navigation branches succeeded.
                    SearchCtrlVm.Instance().InsertRecord(tag.HotKey);
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Set by the hosting code and called after the ad is opened.
        /// </summary>
        public Action CloseAction { get; set; }

        private void SearchAd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                SearchCtrlVm.Instance()?.AdvertiseLanding();
                // Marks the mouse event handled so it does not route further once the ad has been
                // opened.
                e.Handled = true;
                CloseAction?.Invoke();
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", exception.Message);
            }
        }

        private void CloseAdvertiseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CloseAdvertiseButton.Focusable = false;
                if (SearchCtrlVm.Instance() == null)
                {
                    return;
                }
                // Clearing SearchAdState is the only state change made here; CloseTrack receives
                // the constant 3.
                SearchCtrlVm.Instance().SearchAdState = false;
                SearchCtrlVm.Instance().CloseTrack(3);
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", exception.Message);
            }
        }

        /// <summary>
        /// Stored in DateTime ticks; it starts at 0, so the first time the control becomes visible
        /// passes the throttle.
        /// </summary>
        private long LastImpressionTime { get; set; }

        private void SearchHistoryWnd_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool turned into text and parsed back; a null value becomes
                // an empty string, which makes bool.Parse throw, and the catch logs it.
                var result = bool.Parse(e.NewValue?.ToString() ?? string.Empty);
                if (result)
                {
                    // Once GetCloseSearchAdv returns true, no further ad requests are made.
                    if (SearchCtrlVm.Instance().GetCloseSearchAdv())
                    {
                        return;
                    }

                    // 10 seconds is 100,000,000 ticks; if the control is shown again 4 seconds
                    // after the last request, the gap is 40,000,000, which is not more than the
                    // limit, so no request is sent.
                    if (DateTime.Now.Ticks - LastImpressionTime <= TimeSpan.FromSeconds(10).Ticks)
                    {
                        return;
                    }

                    // The time is stored before the request starts, so a failed request still
                    // blocks a retry for 10 seconds.
                    LastImpressionTime = DateTime.Now.Ticks;

                    // The request runs on the TaskService.Current scheduler instead of inside the
                    // visibility event handler.
                    Task.Factory.StartNew(ReqAdvertiseInfo, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", exception.Message);
            }
        }

        private void ReqAdvertiseInfo()
        {
            try
            {
                // The ad plugin is loaded by file name each time; if it cannot be loaded, an error
                // is logged and no request is made.
                var plugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                if (plugin == null)
                {
                    LogHelper.LogError("load Zenterix.Advertise dll fail.");
                    return;
                }

                var req = new SearchReq();

                // Wraps the serialized SearchReq bytes with the request's type name and the index
                // search ad type, so the plugin can tell what the bytes contain.
                var advReqBusData = new AdvReqBusData
                {
                    MsgBusName = req.GetType().ToString(),
                    vData = req.RespToBytes().ToList(),
                    ReqAdvType = (int) AdvReqType.INDEX_SEARCH_AD_REQ
                };

                // The key is the full type name of AdvReqBusData, which lets the plugin find its
                // payload in the dictionary.
                var dicBus = new Dictionary<string, object>
                {
                    {typeof(AdvReqBusData).ToString(), advReqBusData}
                };

                plugin.SetBusData(dicBus);
            }
            catch (Exception exception)
            {
                LogUtils.Error("Advertise", exception.Message);
            }
        }
    }
}
