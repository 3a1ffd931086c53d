/*
 * Reports clicks and on-screen exposure of the subscription list shown in this popup, and forwards
 * the popup's open state and mouse hover to whoever sets the two callback properties. A click on
 * an item posts an EnterWatch message and reports a click event. Scrolling or the list becoming
 * visible restarts a 1.5-second timer. When it fires, ReportShow works out which rows are in view
 * and reports presenter ids not yet sent while the list has been visible. Hiding the list stops
 * the timer and forgets those ids.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using VelreNex.SolvoVo;
using DaldeVio.Module.Subscribe.Model;
using DaldeVio.Module.Subscribe.UI;
using DaldeVio.Module.Subscribe.ViewModel;
using BelvaTra.Report;
using BelvaTra.UI;
using Microsoft.Win32;
using Wup.Jce;
using BelvaTra.MsgBus;

namespace DaldeVio.Module.Subscribe.View
{
    /// <summary>
    /// SubscribePopup.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribePopup
    {
        /// <summary>
        /// Found lazily in ReportShow and cached. It stays null until the list's template holds an
        /// element named "svItems".
        /// </summary>
        private ScrollViewer _subscribeScrollViewer;

        /// <summary>
        /// Created on the first StartReportTimer call and reused afterwards.
        /// </summary>
        private DispatcherTimer _reportTimer;

        const double ItemHeight = 44;

        /// <summary>
        /// Presenter ids already reported while the list has been visible.
        /// ListSubscribe_OnIsVisibleChanged clears it on hide, so each id is reported at most once
        /// per showing.
        /// </summary>
        private readonly HashSet<long> _reportedSet = new HashSet<long>();

        public SubscribePopup()
        {
            InitializeComponent();

            // ReportShow reads SubscribeNaviList from this same singleton, so the computed indexes
            // match the bound items.
            DataContext = DaldeVio.Module.Subscribe.ViewModel.SubscribeVm.Instance;
        }

        private ScrollViewer GetSubscribeScrollViewer()
        {
            // FindName returns null if the template is not applied yet, and so does the "as" cast
            // on any other type.
            return ListSubscribe.Template.FindName("svItems", ListSubscribe) as ScrollViewer;
        }

        public Action<bool> OnIsOpenAction { get; set; }
        public Action<bool> OnMouseInAction { get; set; }

        private void SubscribePopup_OnOpened(object sender, EventArgs e)
        {
            // Opened and Closed both pass IsOpen, so the callback receives true on open and false
            // on close.
            OnIsOpenAction?.Invoke(this.IsOpen);

        }

        private void SubscribePopup_OnClosed(object sender, EventArgs e)
        {
            OnIsOpenAction?.Invoke(this.IsOpen);
        }

        private void SubscribePopup_OnMouseEnter(object sender, MouseEventArgs e)
        {
            OnMouseInAction?.Invoke(true);
        }

        private void SubscribePopup_OnMouseLeave(object sender, MouseEventArgs e)
        {
            OnMouseInAction?.Invoke(false);
        }

        private void SubscribeCtrl_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is SubscribeCtrl ctrl)
                {
                    if (ctrl.Tag is SubscribeItem item)
                    {
                        // Clicks from controls whose Tag is not a SubscribeItem fall through and
                        // report nothing.
                        var br = new EnterWatch()
                        {
                            bEnter = true,
                            lPid = item.lPresenterId,
                            sNick = item.sNick,
                            BusinessName = "左侧我的关注"
                        };
                        br.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(0, br.lPid, "", "subscribe  to live room", 0L, "pc.hypcexe.kiwi.entryroom.qs2");
                        MsgService.PostMsg(br);

                        var ps = new List<Tuple<String, String>>();
                        ps.Add(new Tuple<string, string>("anchor_uid",item.lPresenterId.ToString()));
                        WelriTo.ReportEventWithPropParam("click/mime_subscribe_list", "点击我的订阅列表内容",ps, "通用页面", "左侧导航/订阅");
                    }
                }

            }
            catch (Exception exception)
            {
                // Only the message is logged; the click handler never rethrows.
                LogHelper.LogError(exception.Message);
            }
        }

        private void SubscribeScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Each scroll change restarts the timer, so exposure is reported only after 1500 ms
            // with no further scrolling.
            StartReportTimer();
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        private void StopReportTimer()
        {
            if (_reportTimer != null && _reportTimer.IsEnabled)
            {
                _reportTimer.Stop();
            }
        }

        /// <summary>
        /// 启动定时器
        /// </summary>
        private void StartReportTimer()
        {
            if (_reportTimer == null)
            {
                _reportTimer = new DispatcherTimer();
                _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                _reportTimer.Tick += ReportShow;
            }

            // Stopping before Start makes the full interval count again from now.
            if (_reportTimer.IsEnabled)
            {
                _reportTimer.Stop();
            }

            _reportTimer.Start();
        }

        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each Start produce at most one report.
                StopReportTimer();

                if (_subscribeScrollViewer == null)
                {
                    _subscribeScrollViewer = GetSubscribeScrollViewer();
                }

                if (_subscribeScrollViewer == null)
                {
                    return;
                }

                double viewHeight = _subscribeScrollViewer.ActualHeight;

                var list = DaldeVio.Module.Subscribe.ViewModel.SubscribeVm.Instance.SubscribeNaviList;

                // A zero-height viewer or an empty list returns without touching _reportedSet.
                if (viewHeight <= 0 || list.Count <= 0)
                {
                    return;
                }

                double offsetY = _subscribeScrollViewer.VerticalOffset;

                // Start and end use different divisors (41 and 50). For example, offset 82 with
                // height 400 gives start 2 and end 9.
                int startIndex = (int)(offsetY / (ItemHeight - 3));
                int endIndex = (int)((offsetY + viewHeight) / (ItemHeight + 6));

                // Clamping keeps end at the last index. If start exceeds end, the loop simply does
                // not run.
                endIndex = Math.Min(endIndex, list.Count - 1);

                var addList = new List<long>();
                for (int i = startIndex; i <= endIndex; i++)
                {
                    if (list.Count > i)
                    {
                        var item = DaldeVio.Module.Subscribe.ViewModel.SubscribeVm.Instance.SubscribeNaviList[i];

                        // Null rows are skipped. The set is updated at once, so a repeated id in
                        // range is added once.
                        if (item != null && !_reportedSet.Contains(item.lPresenterId))
                        {
                            addList.Add(item.lPresenterId);
                            _reportedSet.Add(item.lPresenterId);
                        }
                    }
                }

                // No newly seen ids means no event is sent.
                if (addList.Count <= 0)
                {
                    return;
                }

                // Ids become a JSON array such as [101,102].
                string jsonString = JsonSerializer.Serialize(addList, new JsonSerializerOptions()
                {
                    Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping
                });
                var ps = new List<Tuple<String, String>>();
                ps.Add(new Tuple<string, string>("content_list", jsonString));
                WelriTo.ReportEventWithPropParam("show/mine_subscribe_list", "曝光关注列表内容", ps, "通用页面", "左侧导航/订阅");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void ListSubscribe_OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool bIsVisibility = false;
                // NewValue is a boxed bool whose text "True"/"False" parses back. If parsing
                // fails, the value stays false and the list is treated as hidden.
                bool.TryParse(e.NewValue.ToString(), out bIsVisibility);

                if (bIsVisibility)
                {
                    StartReportTimer();
                }
                else
                {
                    StopReportTimer();
                    // Clearing lets the same rows be reported again the next time the list becomes
                    // visible.
                    _reportedSet.Clear();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
