/*
 * Code-behind for a history popup that lists watched live rooms and videos, opens an entry when it
 * is clicked, and reports which entries the user has seen. A click on either list posts a
 * navigation request and sends a click event. Scrolling, switching tab or becoming visible
 * restarts a 1.5-second timer. Its tick works out which rows lie in the viewport from a fixed row
 * height and reports each new ID once. _contentType picks which list the tick reads, and
 * _reportedSet holds IDs already reported; tab clicks and hiding the view clear it so the entries
 * can be reported again.
 */
using System;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using DaldeVio.Module.History.Model;
using DaldeVio.Module.History.UI;
using DaldeVio.Module.History.ViewModel;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using Math = System.Math;

namespace DaldeVio.Module.History.View;

public partial class HistoryPopup : Popup
{
    /// <summary>
    /// Cached on first use by ReportShow; stays null until the list's template has been applied,
    /// and in that case the tick returns early and looks again on a later tick.
    /// </summary>
    private ScrollViewer _historyLiveScrollViewer;
    private ScrollViewer _historyVideoScrollViewer;
    /// <summary>
    /// Created lazily by StartReportTimer and then reused, with ReportShow as its only tick
    /// handler.
    /// </summary>
    private DispatcherTimer _reportTimer;
    /// <summary>
    /// Fixed row height used to turn a scroll offset into row indexes; the computed range matches
    /// the screen only when every row has this height.
    /// </summary>
    private const double ItemHeight = 44;
    /// <summary>
    /// IDs already reported as shown in the current tab; holds live-room IDs or video IDs depending
    /// on _contentType and is cleared on a tab switch and when the view is hidden.
    /// </summary>
    private readonly HashSet<long> _reportedSet = [];

    // content type1直播  2视频
    private int _contentType = 1;

    public HistoryPopup()
    {
        InitializeComponent();
        DataContext = HistoryVm.Instance;
    }

    /// <summary>
    /// Looks up the named ScrollViewer inside the list's control template; returns null if the name
    /// is not found or the element is not a ScrollViewer.
    /// </summary>
    private ScrollViewer GetHistoryLiveScrollViewer()
    {
        var scrollViewer = ListHistoryWatch.Template.FindName("svWatchItems", ListHistoryWatch);
        return scrollViewer as ScrollViewer;
    }

    private ScrollViewer GetHistoryVideoScrollViewer()
    {
        var scrollViewer = ListHistoryVideo.Template.FindName("svVideoItems", ListHistoryVideo);
        return scrollViewer as ScrollViewer;
    }


    /// <summary>
    /// Both callbacks are optional; the open and close handlers pass the popup's current IsOpen
    /// value, and the mouse handlers pass true on enter and false on leave.
    /// </summary>
    public Action<bool> OnIsOpenAction { get; set; }
    public Action<bool> OnMouseInAction { get; set; }

    private void HistoryPopup_OnOpened(object sender, EventArgs e)
    {
        OnIsOpenAction?.Invoke(IsOpen);
    }

    private void HistoryPopup_OnClosed(object sender, EventArgs e)
    {
        OnIsOpenAction?.Invoke(IsOpen);
    }

    private void HistoryPopup_OnMouseEnter(object sender, MouseEventArgs e)
    {
        OnMouseInAction?.Invoke(true);
    }

    private void HistoryPopup_OnMouseLeave(object sender, MouseEventArgs e)
    {
        OnMouseInAction?.Invoke(false);
    }

    /// <summary>
    /// Scroll events from either list only restart the timer; ReportShow then reads whichever list
    /// _contentType selects, not necessarily the one that scrolled.
    /// </summary>
    private void HistoryScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        StartReportTimer();
    }

    private void HistoryVideoScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        StartReportTimer();
    }

    /// <summary>
    /// The clicked control carries its HistoryItem in Tag; any other sender or tag is ignored, and
    /// any exception is logged by message only.
    /// </summary>
    private void HistoryCtrl_Clicked(object sender, RoutedEventArgs e)
    {
        try
        {
            var ctrl = sender as HistoryCtrl;
            if (ctrl != null)
            {
                var item = ctrl.Tag as HistoryItem;
                if (item != null)
                {
                    //进入直播间
                    var enterWatch = new EnterWatch
                    {
                        bEnter = true,
                        lPid = item.lPid,
                        sNick = item.sNickName,
                        BusinessName = "左侧我的关注"
                    };
                    // The context string is built from the room ID before the message is posted,
                    // so it travels with the enter request.
                    enterWatch.sContext = EntryRoomQuality.RoomViewVideoQuality(
                        EntryRoomQuality.EntryRoomToViewVideoStep.QSApp_RoomView_Start,
                        enterWatch.lPid, "", "history  to live room");
                    BelvaTra.MsgBus.MsgService.PostMsg(enterWatch);

                    // 添加上报逻辑
                    var properties = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("anchor_uid", item.lPid.ToString()),
                        new Tuple<string, string>("content_type", "1"),
                        new Tuple<string, string>("anchor_uid", item.lPid.ToString())
                    };

                    WelriTo.ReportEventWithPropParam(
                        "click/watch_history_list",
                        "点击观看历史列表",
                        properties,
                        "通用页面",
                        "左侧导航/历史");
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void HistoryVideoItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            if (sender is Grid grid)
            {
                var video = grid.Tag as VideoHistoryItem;
                if (video != null)
                {
                    HistoryVm.Instance.JumpVideoPlay(video, @"历史记录Popup列表");

                    // 添加上报逻辑
                    var properties = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("content_type", "2"),
                        new Tuple<string, string>("vid", video.lVid.ToString())
                    };

                    WelriTo.ReportEventWithPropParam(
                        "click/watch_history_list",
                        "点击观看历史列表",
                        properties,
                        "通用页面",
                        "左侧导航/历史");
                }
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void StopReportTimer()
    {
        if (_reportTimer?.IsEnabled == true) _reportTimer.Stop();
    }

    /// <summary>
    /// Restarting a running timer resets its countdown, so repeated calls within 1.5 seconds push
    /// the tick back instead of producing several ticks.
    /// </summary>
    private void StartReportTimer()
    {
        if (_reportTimer == null)
        {
            _reportTimer = new DispatcherTimer();
            _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
            _reportTimer.Tick += ReportShow;
        }

        if (_reportTimer.IsEnabled) _reportTimer.Stop();
        _reportTimer.Start();
    }

    private void ReportShow(object? sender, EventArgs e)
    {
        try
        {
            // Stopping first makes each start yield one tick; without it the report would repeat
            // every 1.5 seconds.
            StopReportTimer();
            // 计算可视区域
            double viewportHeight = 0;
            double viewportOffset = 0;
            int itemCount = 0;
            // If _contentType is neither 1 nor 2, height and count stay 0 and the guard below
            // returns.
            if (_contentType == 1)
            {
                if (_historyLiveScrollViewer == null) _historyLiveScrollViewer = GetHistoryLiveScrollViewer();

                if (_historyLiveScrollViewer == null)
                    return;

                viewportHeight = _historyLiveScrollViewer.ActualHeight;
                viewportOffset = _historyLiveScrollViewer.VerticalOffset;
                itemCount = HistoryVm.Instance.HistoryNaviList.Count;
            }
            else if (_contentType == 2)
            {
                if (_historyVideoScrollViewer == null) _historyVideoScrollViewer = GetHistoryVideoScrollViewer();

                if (_historyVideoScrollViewer == null)
                    return;

                viewportHeight = _historyVideoScrollViewer.ActualHeight;
                viewportOffset = _historyVideoScrollViewer.VerticalOffset;
                itemCount = HistoryVm.Instance.HistoryVideoNaviList.Count;
            }

            // An unmeasured viewport or an empty list ends here without a report.
            if (viewportHeight <= 0 || itemCount <= 0)
                return;

            // 计算可视项在ListBox中的索引范围
            var startIndex = (int)(viewportOffset / ItemHeight);
            // Both the start and end indices divide by ItemHeight (44); e.g. offset 88 and height
            // 200 give start 2, end (288/44) = 6, then capped at itemCount - 1.
            var endIndex = (int)((viewportOffset + viewportHeight) / ItemHeight);
            // Example: three items, offset 0 and height 200 give start 0 and end min(4, 2) = 2, so
            // rows 0 to 2 are checked.
            endIndex = Math.Min(endIndex, itemCount - 1);

            // 包含直播间或视频id
            List<long> exposedList = [];

            // 收集可视区域内尚未上报的直播间或视频ID
            for (var i = startIndex; i <= endIndex; i++)
                if (itemCount > i)
                    if (_contentType == 1)
                    {
                        var item = HistoryVm.Instance.HistoryNaviList[i];
                        if (item != null)
                            if (!_reportedSet.Contains(item.lPid))
                            {
                                exposedList.Add(item.lPid);
                                _reportedSet.Add(item.lPid);
                            }
                    }
                    else if (_contentType == 2)
                    {
                        var videoItem = HistoryVm.Instance.HistoryVideoNaviList[i];
                        if (videoItem != null)
                            if (!_reportedSet.Contains(videoItem.lVid))
                            {
                                exposedList.Add(videoItem.lVid);
                                _reportedSet.Add(videoItem.lVid);
                            }
                    }

            // No new ID in view means no event, so a scroll that reveals only already-reported
            // rows sends nothing.
            if (exposedList.Count <= 0)
                return;

            // The IDs become a JSON array string such as [101,205], sent as content_list together
            // with the current content type.
            var contentList = JsonSerializer.Serialize(exposedList, new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
            });
            var getHomePagePropParams = new List<Tuple<string, string>> { new("content_list", contentList) };
            getHomePagePropParams.Add(new Tuple<string, string>("content_type", _contentType.ToString()));
            WelriTo.ReportEventWithPropParam(
                "show/watch_history_list",
                "曝光我的历史内容列表",
                getHomePagePropParams,
                "通用页面",
                "左侧导航/历史");
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void HistoryViewGr_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        try
        {
            // A value that fails to parse leaves isVisible false, so it is handled as hidden.
            bool.TryParse(e.NewValue.ToString(), out var isVisible);
            if (isVisible)
            {
                // The content type follows the view-model's selected sub-tab; any other tab keeps
                // the previous value.
                if (HistoryVm.Instance.SubSelectedTab == HistoryPageTabType.Watch)
                    _contentType = 1;
                else if (HistoryVm.Instance.SubSelectedTab == HistoryPageTabType.Video) _contentType = 2;

                StartReportTimer();
            }
            else
            {
                // Hiding cancels a pending report and forgets the reported IDs, so the next time
                // it is shown the visible rows are reported again.
                StopReportTimer();
                _reportedSet.Clear();
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void WatchRadio_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // The set is cleared before the timer restarts, so all visible rows of the newly
            // selected list get reported.
            HistoryVm.Instance.HistoryTabNaviCmd(HistoryPageTabType.Watch);
            _contentType = 1;
            _reportedSet.Clear();
            StartReportTimer();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    private void VideoRadio_OnClick(object sender, RoutedEventArgs e)
    {
        try
        {
            // Same steps as the watch tab, with content type 2.
            HistoryVm.Instance.HistoryTabNaviCmd(HistoryPageTabType.Video);
            _contentType = 2;
            _reportedSet.Clear();
            StartReportTimer();
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }
}
