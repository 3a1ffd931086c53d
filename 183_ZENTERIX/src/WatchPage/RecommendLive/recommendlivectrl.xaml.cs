/*
 * Shows a popup of recommended live cards anchored to a host grid, sizes it to the window, asks
 * the shared RecommendViewModel singleton to load the cards, and sends click and exposure reports.
 * The constructor binds to that view model and follows the ToolVM gray-filter switch, applying its
 * current value at once. Opening the popup starts a 1.5 s one-shot timer that every scroll change
 * restarts. When the timer fires, the visible cards are worked out from the scroll offset and a
 * fixed 224 px card width. Cards not yet reported since the popup last opened are reported in
 * batches of five.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.WatchPage.Module.AInfo.RecommendLive.UI;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.Shader.Gray;
using BelvaTra.UI.Controls.Buttons;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using Zenterix.WatchPage.Module.Tool;
using Image = System.Windows.Controls.Image;
using Zenterix.WatchPage.UI;

namespace Zenterix.WatchPage.RecommendLive
{
    public partial class RecommendLiveCtrl : UserControl
    {
        public RecommendLiveCtrl()
        {
            this.InitializeComponent();
            this.DataContext = RecommendViewModel.Instance;

            // With no ToolVM instance the popup never gets the gray filter and no handler is
            // attached.
            if (ToolVM.Instance != null)
            {
                ToolVM.Instance.WatchActGrayFilter += OnActGrayFilter;
                SetActGrayFilter(ToolVM.Instance.WatchActGrayFilterResult);
            }
        }

        private void OnActGrayFilter(bool result)
        {
            // Setting PopupContent.Effect touches a WPF element, so the update is dispatched to
            // the UI thread instead of running where the event was raised.
            BelvaTra.UI.Helper.InvokeOnUIAsync(()=> 
            {
                SetActGrayFilter(result);
            });
        }

        private void SetActGrayFilter(bool result)
        {
            try
            {
                // Assigning null removes any gray filter applied earlier, so false restores normal
                // colour.
                GrayFilter grayFilter = null;

                if (result)
                {
                    grayFilter = new GrayFilter();
                }

                PopupContent.Effect = grayFilter;
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        public Grid TargetPlacement { get; set; }

        private void OnClickRecommend(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup needs an anchor, so the click is ignored until the host sets
                // TargetPlacement.
                if (TargetPlacement == null)
                {
                    return;
                }
                RecommendPopup.PlacementTarget = TargetPlacement;

                // When the window is more than 500 px wider than the target, the popup is widened
                // by showWidthFill. For example, a target of 800 in a 1400 window gives 600 > 500
                // and a popup width of 1152.
                if (Window.GetWindow(TargetPlacement).ActualWidth - TargetPlacement.ActualWidth > 500)
                {
                    PopupContent.Width = TargetPlacement.ActualWidth + showWidthFill;
                }
                else
                {
                    PopupContent.Width = TargetPlacement.ActualWidth;
                }

                // The number of 224 px cards across the popup, rounded up, plus two. A width of
                // 1152 gives ceil(5.14) = 6, plus 2 = 8.
                RecommendViewModel.Instance.iShowCount = (int)Math.Ceiling(PopupContent.Width / showWidth) + 2;
                // The list is scrolled back to the start only when ReqRecommend returns true;
                // otherwise the old offset is kept.
                if (RecommendViewModel.Instance.ReqRecommend())
                {
                    svItems.ScrollToHorizontalOffset(0);
                }

                RecommendPopup.IsOpen = true;

                // The timer is created once and reused, so the Tick handler is attached only once.
                if (reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    reportTimer.Tick += ReportShow;
                }

                // Stop then Start restarts the 1.5 s countdown, so exposure is reported only once
                // the list has stayed still that long.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();
                // Clearing the record of reported cards means every opening reports the visible
                // cards again.
                dictReportedCard.Clear();

                ZenterixReportHelper.CommonWelritoReport("click/related_live", "点击相关直播入口", "直播间", "相关直播", null);
            }
            catch { }
        }

        private void OnClickLeft(object sender, RoutedEventArgs e)
        {
            try
            {
                double offset = svItems.HorizontalOffset;
                // Scrolls left by the width of itemGrid; ScrollViewer clamps the offset at 0.
                svItems.ScrollToHorizontalOffset(offset - itemGrid.ActualWidth);
            }
            catch { }
        }

        private void OnClickRight(object sender, RoutedEventArgs e)
        {
            double offset = svItems.HorizontalOffset;
            // Same step as OnClickLeft but to the right, and without the try block.
            svItems.ScrollToHorizontalOffset(offset + itemGrid.ActualWidth);
        }

        private void OnScrollViewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A negative delta means the wheel moved down, which scrolls right; 448 equals two
            // showWidth cards.
            if (e.Delta < 0)
            {
                double offset = svItems.HorizontalOffset;
                svItems.ScrollToHorizontalOffset(offset + 448);
            }
            else
            {
                double offset = svItems.HorizontalOffset;
                svItems.ScrollToHorizontalOffset(offset - 448);
            }
        }

        private void SvItems_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (scrollViewer != null)
            {
                // Reaching the right end asks the view model for more items. The zero checks stop
                // an empty or non-scrollable list from asking straight away.
                if (scrollViewer.HorizontalOffset != 0 && scrollViewer.ScrollableWidth != 0 && scrollViewer.HorizontalOffset == scrollViewer.ScrollableWidth)
                {
                    RecommendViewModel.Instance.InscreaseLivingInfoItem();
                }
                // Each arrow is hidden at its own end of the list.
                btnLeft.Visibility = e.HorizontalOffset == 0 ? Visibility.Hidden : Visibility.Visible;
                btnRight.Visibility = e.HorizontalOffset == scrollViewer.ScrollableWidth ? Visibility.Hidden : Visibility.Visible;

                try
                {
                    // reportTimer stays null until the popup has been opened, so scrolling before
                    // that reports nothing.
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
        }

        private void LivingShowCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This stays -1 if the sender is not a LivingShowCtrl, its Tag is not a
                // LivingItem, or the item is not in vLivingInfo, because IndexOf returns -1.
                int indexpos = -1;
                try
                {
                    LivingShowCtrl livingCtrl = sender as LivingShowCtrl;
                    if (livingCtrl != null)
                    {
                        LivingItem curItem = livingCtrl.Tag as LivingItem;
                        if (curItem != null)
                        {
                            indexpos = RecommendViewModel.Instance.vLivingInfo.IndexOf(curItem);
                        }
                    }
                }
                catch { }

                List<Tuple<string, string>> prop = new List<Tuple<string, string>>();
                // anchor_uid and game_id are read from the view model's current values, not from
                // the clicked card.
                prop?.Add(new Tuple<string, string>("anchor_uid", RecommendViewModel.Instance.lCurPid.ToString()));
                prop?.Add(new Tuple<string, string>("game_id", RecommendViewModel.Instance.iGameId.ToString()));
                prop?.Add(new Tuple<string, string>("indexpos", indexpos.ToString()));

                
                WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", prop,"直播间","相关直播/直播卡片");
            }
            catch { }
        }
        private DispatcherTimer reportTimer;
        /// <summary>
        /// The pixel width taken for each card in the visibility maths and in iShowCount.
        /// </summary>
        private const double showWidth = 224;
        private const double showWidthFill = 352;

        /// <summary>
        /// Keys are the lPid values already reported since the last opening; the value is always 0.
        /// A second card with the same lPid is skipped.
        /// </summary>
        private Dictionary<long, int> dictReportedCard = new Dictionary<long, int>();
        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // Stopping here makes the timer one-shot, so it fires again only after a click or
                // scroll restarts it.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                if (!RecommendPopup.IsOpen || svItems==null)
                {
                    return;
                }

                double width = svItems.ActualWidth;
                if (width>0)
                {
                    double offset = svItems.HorizontalOffset;
                    // Example: offset 300 and width 1000 give firstIndex 1. 300 % 224 = 76, so
                    // extraWidth = 1000 - 148 = 852 and num = 1 + 3 = 4. The remainder 180 > 0
                    // raises num to 5, so lastIndex is 5, which covers pixels 224 to 1344.
                    int firstIndex = (int)(offset/ showWidth);
                    double extraWidth = width - (showWidth - offset % showWidth);
                    int num = 1 + (int)(extraWidth / showWidth);
                    if (extraWidth % showWidth > 0)
                    {
                        num++;
                    }
                    int lastIndex = firstIndex + num - 1;
                    // Clamped to the end of the list; an empty list gives -1, so the loop does not
                    // run.
                    if (lastIndex > RecommendViewModel.Instance.vLivingInfo.Count - 1)
                    {
                        lastIndex = RecommendViewModel.Instance.vLivingInfo.Count - 1;
                    }

                    List<string> newReportCard = new List<string>();
                    for (int i = firstIndex; i <= lastIndex; i++)
                    {
                        try
                        {
                            // The bound is checked again because the loop reads the live
                            // collection.
                            if (RecommendViewModel.Instance.vLivingInfo.Count <= i)
                                continue;

                            LivingItem item = RecommendViewModel.Instance.vLivingInfo[i];
                            if (dictReportedCard.ContainsKey(item.lPid))
                            {
                                continue;
                            }

                            // The doubled braces in the format string produce literal braces,
                            // giving one JSON object per card.
                            string str = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\"}}", item.lPid, item.iGameId, i);
                            newReportCard.Add(str);
                            dictReportedCard.Add(item.lPid, 0);
                        }
                        catch { }
                    }

                    if (newReportCard.Count >0)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("[");
                        int counter = 0;
                        foreach (var item in newReportCard)
                        {
                            sb.Append(item);
                            counter++;
                            // With seven new cards this sends one event with five objects and one
                            // with two; after each batch the builder restarts at "[".
                            if (counter%5 ==0 || counter>= newReportCard.Count)//每5个上报一次
                            {
                                sb.Append("]");
                                if (sb.Length > 3)
                                {
                                    List<Tuple<string, string>> prop = new List<Tuple<string, string>>();
                                    prop?.Add(new Tuple<string, string>("content_list", sb.ToString()));

                                    WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", prop, "直播间", "相关直播/直播卡片");
                                }
                                sb.Clear();
                                sb.Append("[");
                            }
                            else
                            {
                                sb.Append(",");
                            }
                        }
                    }

                    
                }
            }
            catch { }
        }
    }
}
