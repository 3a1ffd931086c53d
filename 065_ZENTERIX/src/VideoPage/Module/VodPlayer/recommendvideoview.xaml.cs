/*
 * Reports which recommended video cards the user has actually seen in the scrollable
 * recommendation list. When the panel becomes visible, and on each scroll event, a 1.5-second
 * DispatcherTimer restarts, so ReportShow runs only once the list has been still for that long.
 * ReportShow works out the visible rows from the scroll offset and skips cards whose lVid is
 * already in _dictReportedCard. It sends the rest in batches of up to five JSON objects. The
 * dictionary is emptied each time the panel becomes visible, so a card can be reported again on
 * each new showing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;
using Zenterix.VideoPage.UI;
using BelvaTra.Report;

namespace Zenterix.VideoPage.Module.VodPlayer
{
    /// <summary>
    /// RecommendVideoView.xaml 的交互逻辑
    /// </summary>
    public partial class RecommendVideoView : UserControl
    {
        /// <summary>
        /// Shared by both event handlers and created by whichever fires first; the one instance is
        /// then restarted rather than replaced.
        /// </summary>
        private DispatcherTimer _reportTimer = null;
        /// <summary>
        /// Keys are the lVid of cards already reported during the current showing of the panel; the
        /// int value is never read, only whether the key is present.
        /// </summary>
        private readonly Dictionary<long, int> _dictReportedCard = new Dictionary<long, int>();

        public RecommendVideoView()
        {
            this.InitializeComponent();
            this.DataContext = VodPlayerVM.Instance;
        }

        private void RecommendPanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue holds a boxed bool; true means the panel has just become visible.
                if (e.NewValue != null && (bool)e.NewValue)
                {
                    if (_reportTimer == null)
                    {
                        _reportTimer = new DispatcherTimer();
                        _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                        _reportTimer.Tick += ReportShow;
                    }

                    // Stopping and then starting resets the countdown, so the tick lands 1500 ms
                    // after this latest event.
                    if (_reportTimer.IsEnabled)
                    {
                        _reportTimer.Stop();
                    }
                    _reportTimer.Start();
                    // Emptied on each new showing so that cards seen during an earlier showing are
                    // reported again.
                    _dictReportedCard.Clear();
                }
                else
                {
                    // When the panel hides, a pending tick is cancelled so nothing is reported for
                    // a list that is off screen.
                    if (_reportTimer?.IsEnabled == true)
                    {
                        _reportTimer?.Stop();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Debounces scrolling: each ScrollChanged pushes the tick back, so a report is built only
        /// after scrolling has paused for 1500 ms. Unlike the visibility handler, it does not clear
        /// the reported set.
        /// </summary>
        private void RecommendVideoScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (sender is ScrollViewer scrollViewer)
                {
                    if (_reportTimer == null)
                    {
                        _reportTimer = new DispatcherTimer();
                        _reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                        _reportTimer.Tick += ReportShow;
                    }

                    if (_reportTimer != null)
                    {
                        if (_reportTimer.IsEnabled)
                        {
                            _reportTimer.Stop();
                        }
                        _reportTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes each tick a one-shot report; the timer runs again only when
                // a later visibility or scroll event restarts it.
                if (_reportTimer.IsEnabled)
                {
                    _reportTimer.Stop();
                }

                if (RecommendVideoScrollViewer == null || VodPlayerVM.Instance.vRecommendVideos.Count <= 0)
                {
                    return;
                }

                double panelHeight = RecommendVideoScrollViewer.ActualHeight;
                if (panelHeight > 0)
                {
                    double offsetPanel = RecommendVideoScrollViewer.VerticalOffset;
                    // Rows are treated as 90 units tall, so the row cut by the top edge is the
                    // offset divided by 90, rounded down.
                    int firstVisibleCard = (int)(offsetPanel / 90);

                    // overHeight is the height left below the first, partly scrolled-off row.
                    // Example: height 300 and offset 100 give first card 1 and overHeight 300 -
                    // (90 - 10) = 220. The count is then 1 + 2 = 3, and the 40 left over adds a
                    // partial row for a count of 4, so cards 1 to 4 are visible.
                    double overHeight = panelHeight - (90 - offsetPanel % 90);
                    int visibleCardCount = 1 + (int)(overHeight / 90);
                    if (overHeight % 90 > 0)
                    {
                        visibleCardCount++;
                    }

                    int lastVisibleCard = firstVisibleCard + visibleCardCount - 1;
                    // Clamps to the last item when the viewport reaches past the end of the list.
                    if (lastVisibleCard > VodPlayerVM.Instance.vRecommendVideos.Count - 1)
                    {
                        lastVisibleCard = VodPlayerVM.Instance.vRecommendVideos.Count - 1;
                    }

                    List<string> lstCardMsg = new List<string>();
                    for (int i = firstVisibleCard; i <= (lastVisibleCard); i++)
                    {
                        try
                        {
                            // Skips indexes beyond the current list size. Any exception for a
                            // single card is swallowed, so the remaining cards are still
                            // processed.
                            if (VodPlayerVM.Instance.vRecommendVideos.Count <= i) continue;

                            var card = VodPlayerVM.Instance.vRecommendVideos[i];
                            // The vid is recorded when the card is queued, before the batch is
                            // sent.
                            if (_dictReportedCard.ContainsKey(card.lVid)) continue;

                            // Each entry is a small JSON object with the video id and its list
                            // position, both written as strings.
                            var msg = $"{{\"vid\":\"{card.lVid}\",\"indexpos\":\"{i}\"}}";
                            lstCardMsg.Add(msg);
                            _dictReportedCard.Add(card.lVid, 0);
                        }
                        catch
                        {
                        }
                    }

                    StringBuilder msgBuilder = new StringBuilder();
                    msgBuilder.Append("[");
                    int i2 = 0;
                    foreach (string msg in lstCardMsg)
                    {
                        msgBuilder.Append(msg);
                        i2++;
                        // A batch closes after every fifth message or after the last one. For
                        // example, 12 new cards go out as batches of 5, 5 and 2, each as one
                        // report event.
                        if (i2 % 5 == 0 || i2 >= lstCardMsg.Count)
                        {
                            msgBuilder.Append("]");
                            if (msgBuilder.Length > 3)
                            {
                                var dictionaryParams = new List<Tuple<string, string>> { new Tuple<string, string>("content_list", $"{msgBuilder}") };
                                WelriTo.ReportEventWithPropParam("show/video_card", "曝光视频卡片", dictionaryParams, "视频详情页", "推荐视频/视频卡片");
                            }

                            msgBuilder.Clear();
                            msgBuilder.Append("[");
                        }
                        else
                        {
                            // Commas only separate entries within a batch, because the builder is
                            // reset to "[" after each flush.
                            msgBuilder.Append(",");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
