/*
 * Drives the guild-recommendation popup and reports which stream cards the user has seen. Opening
 * the popup binds it to the shared view model, asks the view model to refresh the stream list, and
 * starts a 1.5-second timer. Scrolling to the bottom pages in more cards and restarts the same
 * timer. When the timer fires, ReportShow works out from the scroll offset which cards are on
 * screen, taking each card as 75 units tall. It then sends one report event for the cards not yet
 * reported since this opening.
 */
using Zenterix.WatchPageEx.Association.Util;
using BelvaTra.Report;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Zenterix.WatchPageEx.Association
{
    /// <summary>
    /// AssociationPopup.xaml 的交互逻辑
    /// </summary>
    public partial class AssociationPopup
    {
        public AssociationPopup()
        {
            InitializeComponent();
        }

        private void OnOpened(object sender, EventArgs e)
        {
            if (IsOpen)
            {
                this.DataContext = AssociationViewModel.Instance;
                // True only when a new list request was actually sent. In that case the list is
                // scrolled back to its first item so the refreshed results are seen from the top.
                // A throttled call leaves the previous scroll position alone.
                if (AssociationViewModel.Instance.ReqLivingInfoByChannel())
                {
                    if (listbox.Items.Count > 0)
                    {
                        this.listbox.ScrollIntoView(this.listbox.Items[0]);
                    }
                }
                AssociationViewModel.Instance.bPopupVisible = true;
                if (reportTimer == null)
                {
                    reportTimer = new System.Windows.Threading.DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    reportTimer.Tick += ReportShow;
                }
                // Stop then Start restarts the full 1500 ms interval, so the report waits until
                // the list has settled after opening.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();
                dictReportedCard.Clear();
            }
        }

        private void OnClosed(object sender, EventArgs e)
        {
            this.DataContext = null;
        }

        private void liveList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                ScrollViewer viewer = e.OriginalSource as ScrollViewer;
                if (null == viewer)
                {
                    return;
                }
                // Reaching the bottom means the offset equals the scrollable height. Both are
                // required to be non-zero so that a list which cannot scroll, or sits at the top,
                // does not trigger paging. Each hit appends up to ten more cards.
                if (viewer.VerticalOffset != 0 && viewer.ScrollableHeight != 0 && viewer.VerticalOffset == viewer.ScrollableHeight)
                {
                    AssociationViewModel.Instance.IncreaseRecommendLiveVideoListUI();
                }

                // Every scroll movement restarts the timer, so cards are reported only after
                // scrolling pauses, not while they are passed over quickly.
                try
                {
                    if (reportTimer != null)
                    {
                        if (reportTimer.IsEnabled)
                        {
                            reportTimer.Stop();
                        }
                        reportTimer.Start();
                    }
                }
                catch { }
                
            }
            catch (Exception)
            {
            }
        }

        private void OnClickDiamondGuildDescription(object sender, RoutedEventArgs e)
        {
            ProcessStartInfo PSI = new ProcessStartInfo("https://hd.vendor.example/promo/3053/pc/index.html");
            PSI.UseShellExecute = true;
            Process.Start(PSI);
        }

        DispatcherTimer reportTimer;
        Dictionary<long, int> dictReportedCard = new Dictionary<long, int>();
        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                if (!AssociationViewModel.Instance.bPopupVisible)
                {
                    return;
                }
                double height = listbox.ActualHeight;
                if (height <= 0)
                {
                    return;
                }
                ScrollViewer viewer = GetScrollViewer(listbox);
                if (null == viewer)
                {
                    return;
                }
                double offset = viewer.VerticalOffset;
                // Worked example with height 300 and offset 100. The first index is 1, and that
                // card still shows 75 - 25 = 50 units, leaving tmpHei = 250. 250 / 75 gives 3 full
                // cards with a 25-unit remainder, so shownCardCnt = 1 + 3 + 1 = 5 and cards 1 to 5
                // count as visible.
                int offsetContentIndex = (int)(offset / 75);
                double tmpHei = height - (75 - offset % 75);       //第一卡片底部露出部分的size
                int shownCardCnt = 1 + (int)(tmpHei / 75);
                if(tmpHei % 75 > 0)
                {
                    shownCardCnt++; //如果不是正好露出，是一个新卡片顶部部分露出
                }
                int lastShownCardIndex = offsetContentIndex + (shownCardCnt - 1) ;

                if (lastShownCardIndex > AssociationViewModel.Instance.vAssoItems.Count - 1 )
                {
                    lastShownCardIndex = AssociationViewModel.Instance.vAssoItems.Count - 1;
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                for(int i= offsetContentIndex; i <= lastShownCardIndex; i++)
                {
                    try
                    {
                        if (AssociationViewModel.Instance.vAssoItems.Count <= i )
                        {
                            continue;
                        }
                        AssoItem aitem = AssociationViewModel.Instance.vAssoItems[i];
                        // Skips cards already reported during this opening, and also the trailing
                        // item with an empty nick, which is not a stream card.
                        if(dictReportedCard.ContainsKey(aitem.lPid) || string.IsNullOrEmpty(aitem.sNick) )
                        {
                            continue;
                        }

                        string s = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\"}}", aitem.lPid, aitem.iGameId, i);
                        if (sb.Length > 1)
                        {
                            sb.Append(",");
                        }
                        sb.Append(s);
                        dictReportedCard.Add(aitem.lPid, 0);
                    }
                    catch { }
                }
                sb.Append("]");
                // An empty batch is just "[]" (length 2), so the event is sent only when at least
                // one card was added.
                if(sb.Length > 3)
                {
                    List<Tuple<string, string>> props = new List<Tuple<string, string>>();
                    props?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                    WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", props, "直播间", "公会推荐/直播卡片");
                }
            }
            catch {
            }
        }

        int _getCount;
        ScrollViewer _scrollViewer;
        /// <summary>
        /// Assumes the ListBox template's first visual child is a Grid whose second child is the
        /// ScrollViewer, and caches the result once found. _getCount counts lookups that threw.
        /// After ten failures no further lookup is tried and null is returned.
        /// </summary>
        private ScrollViewer GetScrollViewer( ListBox lb)
        {
            try
            {
                if (_scrollViewer == null && _getCount < 10 && VisualTreeHelper.GetChildrenCount(lb) > 0)
                {
                    var child = VisualTreeHelper.GetChild(lb, 0) as Grid;
                    if (null != child)
                    {
                        _scrollViewer = VisualTreeHelper.GetChild(child, 1) as ScrollViewer;
                    }                        
                }
            }
            catch
            {
                _getCount++;
            }
            return _scrollViewer;     
        }
    }
}
