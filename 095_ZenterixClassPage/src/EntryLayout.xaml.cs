/*
 * Drives a scrolling grid of game cards and keeps the shared ClassVM singleton told which item
 * range is on screen. The constructor polls every 50 ms until the list template yields its
 * ScrollViewer, then hooks ScrollChanged. Bursts of scroll events are debounced through a 50 ms
 * timer before ShowThisPageItem asks the view model to adjust icons. A 1.5 s timer, restarted on
 * each scroll, collects newly visible cards into JSON groups keyed by game id. Every refresh path
 * (load, resize, scroll, category change, scroll to top) computes its range through GetItemIndex.
 */
namespace Zenterix.ClassPage
{
    using BelvaTra;
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using BelvaTra.Report;

    using Zenterix.ClassPage.Model;
    using Zenterix.ClassPage.ViewModel;
    using BelvaTra.UI;
    using System.Windows.Input;

    public partial class EntryLayout : UserControl, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Holds ClassVM.Instance; the constructor also hands the view model this control and a
        /// scroll-to-top callback, so the two refer to each other.
        /// </summary>
        private ClassVM vm;
        private DispatcherTimer OnRefreshTimer;
        private ScrollViewer scrViewer;
        private DispatcherTimer loadSVTimer;
        private DispatcherTimer reportTimer;
        /// <summary>
        /// Game ids already collected since the last scroll to top; only the keys matter, and
        /// ReportShow checks them first so Dictionary.Add never meets a duplicate.
        /// </summary>
        private Dictionary<int, int> dictReportedCard = new Dictionary<int, int>();
        private DispatcherTimer MulScrollTimer;
        /// <summary>
        /// Scroll events gathered since the last refresh; ShowImage compares this count with
        /// iMulScrollChangedCount to tell whether scrolling is still going on.
        /// </summary>
        private List<ScrollChangedEventArgs> vMulScrollChangedEventArgs = new List<ScrollChangedEventArgs>();
        private int iMulScrollChangedCount;
        private DispatcherTimer autoScrollTimer;
        private DispatcherTimer autoClickTimer;
        private int autoScrollTime = 30;
        private int autoClickTime = 5000;
        /// <summary>
        /// Static, so the auto-scroll phase counter is shared by every instance of the control.
        /// </summary>
        private static int autoScrollApply;
        private Random rand = new Random();

        public EntryLayout()
        {
            InitializeComponent();
            // Binding and code-behind use the same singleton view model.
            base.DataContext = this.vm = ClassVM.Instance;
            this.vm.ListHeight = 300;
            this.vm.ActScrollToHome = this.OnActionScrollToHome;
            this.vm.ClassCtrl = this;
            base.IsVisibleChanged += this.vm.IsVisibleChanged;
            if (this.loadSVTimer == null)
            {
                this.loadSVTimer = new DispatcherTimer();
                this.loadSVTimer.Interval = TimeSpan.FromMilliseconds(50);
                this.loadSVTimer.Tick += this.SVEvent;
            }
            // The ScrollViewer exists only once the list template is applied, so SVEvent runs on
            // each tick until it finds it.
            this.loadSVTimer.Start();
        }

        private void SVEvent(object sender, EventArgs e)
        {
            // FindName gives null before the template is applied; the timer then just fires again.
            this.scrViewer = this.SubsVirCtrlList.Template.FindName("ScrollViewer", this.SubsVirCtrlList) as ScrollViewer;
            if (this.scrViewer != null)
            {
                this.scrViewer.ScrollChanged += this.OnScrollChanged;
                // Row and column counts must be set before GetItemIndex, which reads iRowCount for
                // its padding.
                this.ChangeShowCount();
                int startIndex = 0;
                int endIndex = 0;
                int realStartIndex = 0;
                int realEndIndex = 0;
                this.GetItemIndex(ref startIndex, ref endIndex, ref realStartIndex, ref realEndIndex);
                Helper.InvokeOnUIAsync(delegate
                {
                    this.vm.AdjustListCount();
                    this.vm.AdjustGameIcons(startIndex, endIndex, realStartIndex, realEndIndex);
                    // The list takes whatever height is left below the two header elements and
                    // their margins.
                    this.ListHeight = base.ActualHeight - this.HeadTextBlock.ActualHeight - this.HeadItems.ActualHeight - this.HeadTextBlock.Margin.Top - this.HeadItems.Margin.Top - this.HeadItems.Margin.Bottom;
                });
                // Stopping and discarding the timer makes the ScrollChanged subscription happen
                // only once.
                this.loadSVTimer.Stop();
                this.loadSVTimer = null;
            }
        }

        /// <summary>
        /// One-shot timer; a call while one is pending is ignored, so repeated requests collapse
        /// into a single refresh.
        /// </summary>
        private void StartRefreshTimer(int time)
        {
            if (this.OnRefreshTimer == null)
            {
                this.OnRefreshTimer = new DispatcherTimer();
                this.OnRefreshTimer.Interval = TimeSpan.FromMilliseconds((double)time);
                this.OnRefreshTimer.Tick += this.OnRefresh;
                this.OnRefreshTimer.Start();
            }
        }
        private void OnRefresh(object sender, EventArgs e)
        {
            ShowThisPageItem();
            // Unsubscribing and clearing the field lets the next StartRefreshTimer build a fresh
            // timer.
            this.OnRefreshTimer.Tick -= this.OnRefresh;
            this.OnRefreshTimer.Stop();
            this.OnRefreshTimer = null;
        }
        private void OnActionScrollToHome()
        {
            try
            {
                // Until SVEvent has found the ScrollViewer there is nothing to scroll, so the
                // request is dropped.
                if (this.scrViewer == null)
                {
                    return;
                }
                Helper.InvokeOnUIAsync(delegate
                {
                    this.scrViewer.ScrollToHome();
                    // Clearing the collected ids lets every card be collected again after
                    // returning to the top.
                    this.dictReportedCard.Clear();
                    StartReportTimer();
                    // The refresh runs 50 ms later so the range is computed after the scroll has
                    // taken effect.
                    StartRefreshTimer(50);
                });
            }
            catch
            {

            }
        }
        private void OnClickCategory(object sender, RoutedEventArgs e)
        {
            try
            {
                Control control = sender as Control;
                if (control != null)
                {
                    // Each category control carries its CategoryItem in Tag; controls without one
                    // are ignored.
                    CategoryItem categoryItem = control.Tag as CategoryItem;
                    if (categoryItem != null)
                    {
                        EnterCategory(categoryItem.iCategoryId, categoryItem.sCategoryName);

                        var li = new List<Tuple<string, string>>();
                        li?.Add(new Tuple<string, string>("tab_name", categoryItem.sCategoryName));
                        WelriTo.ReportEventWithPropParam("click/tab", "点击tab按钮", li, "全部分类", "tab列表");

                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the selected id and name on the view model before selectCatagory(true) runs, then
        /// refreshes the visible items and returns the list to the top; errors are logged, not
        /// rethrown.
        /// </summary>
        public void EnterCategory(int categoryId, string categoryName)
        {
            try
            {
                this.vm.iCategoryId = categoryId;
                this.vm.sSelectedMark = categoryName;

                this.vm.selectCatagory(true);
                ShowThisPageItem();
                this.scrViewer?.ScrollToHome();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }
        /// <summary>
        /// Each card is taken as 156 px wide and 166 px tall, 134 px is added to the height, and
        /// one extra row is counted per page. Example: a 1000×700 viewer gives 6 columns and
        /// 834/166 = 5 rows, so a page count of 6*5+6 = 36.
        /// </summary>
        private void ChangeShowCount()
        {
            int width = (int)this.scrViewer.ActualWidth;
            int height = (int)this.scrViewer.ActualHeight + 134;
            this.iColCount = width / 156;
            this.iRowCount = height / 166;
            int showCount = this.iColCount * this.iRowCount + this.iColCount;
            this.vm.iOneRowShowCount = this.iColCount;
            this.vm.iOnePageShowCount = showCount;
        }
        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (this.scrViewer != null)
                {
                    this.ChangeShowCount();
                }
                else
                {
                    // Fallback counts used before the ScrollViewer is available.
                    this.vm.iOneRowShowCount = 10;
                    this.vm.iOnePageShowCount = 30;
                }
                int startIndex = 0;
                int endIndex = 0;
                int realStartIndex = 0;
                int realEndIndex = 0;
                this.GetItemIndex(ref startIndex, ref endIndex, ref realStartIndex, ref realEndIndex);

                Helper.InvokeOnUIAsync(delegate
                {
                    this.vm.AdjustListCount();
                    this.vm.AdjustGameIcons(startIndex, endIndex, realStartIndex, realEndIndex);
                });
                // Here the list height uses a fixed 88 px allowance for the headers, and the value
                // is copied into the view model.
                this.ListHeight = base.ActualHeight - 88;
                vm.ListHeight = ListHeight;
            }
            catch
            {
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Only events coming from a ScrollViewer start the debounced refresh and restart
                // the report timer.
                if (sender is ScrollViewer)
                {
                    this.ShowImageTimer(e);
                    this.StartReportTimer();
                }
            }
            catch
            {
            }
        }

        private void ShowImageTimer(ScrollChangedEventArgs e)
        {
            try
            {
                this.vMulScrollChangedEventArgs.Add(e);
                if (this.MulScrollTimer == null)
                {
                    this.MulScrollTimer = new DispatcherTimer();
                    this.MulScrollTimer.Interval = TimeSpan.FromMilliseconds(50);
                    this.MulScrollTimer.Tick += this.ShowImage;
                }
                this.MulScrollTimer.Start();
            }
            catch { }
        }
        private void ShowImage(object sender, EventArgs e)
        {
            // If more events arrived since the last tick, scrolling is still going on, so the
            // count is recorded and the tick waits. Example: 3 events, then a tick records 3; the
            // next tick with no new events sees 3 == 3 and refreshes, so a refresh comes at least
            // two ticks after the last event.
            if (this.iMulScrollChangedCount != this.vMulScrollChangedEventArgs.Count)
            {
                this.iMulScrollChangedCount = this.vMulScrollChangedEventArgs.Count;
                return;
            }
            // Both the list and the counter are reset so the next burst starts from zero.
            this.vMulScrollChangedEventArgs.Clear();
            this.vMulScrollChangedEventArgs = new List<ScrollChangedEventArgs>();
            this.iMulScrollChangedCount = 0;
            this.MulScrollTimer.Stop();
            this.ShowThisPageItem();
        }
        /// <summary>
        /// Restarting on every call pushes the report back until 1.5 s after the last scroll.
        /// </summary>
        private void StartReportTimer()
        {
            try
            {
                if (this.reportTimer == null)
                {
                    this.reportTimer = new DispatcherTimer();
                    this.reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    this.reportTimer.Tick += this.ReportShow;
                }
                if (this.reportTimer.IsEnabled)
                {
                    this.reportTimer.Stop();
                }
                this.reportTimer.Start();
            }
            catch
            {
            }
        }
        private void ReportShow(object sender, EventArgs e)
        {
            try
            {
                // The report runs once per start; the timer is stopped on its first tick.
                if (this.reportTimer.IsEnabled)
                {
                    this.reportTimer.Stop();
                }
                if (this.scrViewer == null)
                {
                    return;
                }
                if (this.scrViewer.Visibility != Visibility.Visible)
                {
                    return;
                }
                double height = this.scrViewer.ActualHeight;
                double width = this.scrViewer.ActualWidth;
                // A collapsed or unmeasured viewer has zero size, so nothing is collected.
                if (height > 0 && width > 0 && this.scrViewer != null)
                {
                    int realStartIndex = 0;
                    int realEndIndex = 0;
                    int startIndex = 0;
                    int endIndex = 0;
                    this.GetItemIndex(ref startIndex, ref endIndex, ref realStartIndex, ref realEndIndex);
                    List<string> list = new List<string>();
                    // Only the on-screen range realStartIndex..realEndIndex is walked, not the
                    // padded range; indexes past the end of the list are skipped.
                    for (int i = realStartIndex; i <= realEndIndex; i++)
                    {
                        try
                        {
                            if (this.vm.vGameItems.Count <= i)
                            {
                                continue;
                            }
                            GameItem gameItem = this.vm.vGameItems[i];
                            if (this.dictReportedCard.ContainsKey(gameItem.iGameId))
                            {
                                continue;
                            }
                            // One JSON object per card, holding the game id, the selected tab name
                            // and the card's list position.
                            string str = $"{{\"game_id\":\"{gameItem.iGameId}\",\"tab_name\":\"{this.vm.sSelectedMark}\",\"indexpos\":\"{i}\"}}";
                            list.Add(str);
                            this.dictReportedCard.Add(gameItem.iGameId, 0);
                        }
                        catch
                        {
                        }
                    }
                    // Entries are grouped five to a JSON array, and a group closes on every fifth
                    // entry or on the last one. Example: seven entries give "[a,b,c,d,e]" and
                    // "[f,g]", and each closed group becomes a content_list parameter.
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.Append("[");
                    int k = 0;
                    foreach (string item2 in list)
                    {
                        stringBuilder.Append(item2);
                        k++;
                        if (k % 5 == 0 || k >= list.Count)
                        {
                            stringBuilder.Append("]");
                            if (stringBuilder.Length > 3)
                            {
                                var param = new List<Tuple<string, string>>();
                                param?.Add(new Tuple<string, string>("content_list", stringBuilder.ToString()));
                            }
                            stringBuilder.Clear();
                            stringBuilder.Append("[");
                        }
                        else
                        {
                            stringBuilder.Append(",");
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The content is taken to start 130 px down, and the items per row come from the width
        /// minus 80 px. real* is the range on screen, and start/end pad it by showRows*iRowCount on
        /// each side, clamped to the list. Example: width 1016 gives 6 per row; offset 630 gives
        /// 500/166 = 3 rows, so startIndex is 18. With height 700, restHeight is 700-(166-2) = 536,
        /// and 536%166 &gt; 0 makes showRows 11, so realEndIndex is 18+66 = 84. With iRowCount 5,
        /// endIndex is 84+55-1 = 138 and startIndex is 18-55, clamped to 0.
        /// </summary>
        public void GetItemIndex(ref int startIndex, ref int endIndex, ref int realStartIndex, ref int realEndIndex)
        {
            // Without a ScrollViewer all four outputs keep the values the caller passed in.
            if (this.scrViewer == null)
            {
                return;
            }
            double height = this.scrViewer.ActualHeight;
            int oneRowItemCount = (int)((this.scrViewer.ActualWidth - 80) / 156);
            double verticalOffset = this.scrViewer.VerticalOffset;
            double topOffset = 130.0;
            if (verticalOffset < topOffset)
            {
                startIndex = 0;
            }
            else
            {
                startIndex = (int)((verticalOffset - topOffset) / 166) * oneRowItemCount;
            }
            realStartIndex = startIndex;
            double restHeight = height - (166 - (verticalOffset - topOffset) % 166);
            int showRows = 1 + (int)(restHeight / 166);
            // Whatever the height, the row count used is 10, plus one when restHeight leaves a
            // partial row.
            showRows = 10;
            if (restHeight % 166 > 0)
            {
                showRows++;
            }
            endIndex = startIndex + showRows * oneRowItemCount;
            realEndIndex = endIndex;
            endIndex = endIndex + showRows * this.iRowCount - 1;
            startIndex = startIndex - showRows * this.iRowCount;
            startIndex = ((startIndex < 0) ? 0 : startIndex);
            // With an empty list both end indexes clamp to -1, so the loops over them do nothing.
            if (endIndex > this.vm.vGameItems.Count - 1)
            {
                endIndex = this.vm.vGameItems.Count - 1;
            }
            if (realEndIndex > this.vm.vGameItems.Count - 1)
            {
                realEndIndex = this.vm.vGameItems.Count - 1;
            }
        }

        /// <summary>
        /// The range is computed on the calling thread, and the icon adjustment is queued on the UI
        /// thread.
        /// </summary>
        public void ShowThisPageItem()
        {
            int startIndex = 0;
            int endIndex = 0;
            int realStartIndex = 0;
            int realEndIndex = 0;
            this.GetItemIndex(ref startIndex, ref endIndex, ref realStartIndex, ref realEndIndex);
            Helper.InvokeOnUIAsync((Action)(() =>
            {
                this.vm.AdjustGameIcons(startIndex, endIndex, realStartIndex, realEndIndex);
            }));
        }
        /// <summary>
        /// Toggle: the first call starts a 30 ms timer, and the next call stops and discards it.
        /// </summary>
        private void OnAutoScroll()
        {
            if (this.autoScrollTimer == null)
            {
                this.autoScrollTimer = new DispatcherTimer();
                this.autoScrollTimer.Tick += this.AutoScroll;
                this.autoScrollTimer.Interval = TimeSpan.FromMilliseconds(autoScrollTime);
                this.autoScrollTimer.Start();
                return;
            }
            this.autoScrollTimer.Stop();
            this.autoScrollTimer = null;
        }
        private void AutoScroll(object sender, EventArgs e)
        {
            // Each 30-tick cycle scrolls on its first 20 ticks and pauses for the last 10; an
            // active tick moves 0–19 lines, all in one random direction.
            if (autoScrollApply % 30 < 20)
            {
                int lineCount = this.rand.Next(20);
                int random = this.rand.Next(2);
                for (int i = 0; i < lineCount; i++)
                {
                    if (random == 1)
                    {
                        this.scrViewer.LineDown();
                    }
                    else
                    {
                        this.scrViewer.LineUp();
                    }
                }
            }
            autoScrollApply++;
        }

        /// <summary>
        /// Same toggle pattern as OnAutoScroll, with a 5 s interval.
        /// </summary>
        private void OnAutoClickCategory()
        {
            if (this.autoClickTimer == null)
            {
                this.autoClickTimer = new DispatcherTimer();
                this.autoClickTimer.Tick += this.AutoClick;
                this.autoClickTimer.Interval = TimeSpan.FromMilliseconds(autoClickTime);
                this.autoClickTimer.Start();
                return;
            }
            this.autoClickTimer.Stop();
            this.autoClickTimer = null;
        }
        private void AutoClick(object sender, EventArgs e)
        {

        }

        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
            
        }

        #region Properties

        /// <summary>
        /// Backing fields: ChangeShowCount sets the column and row counts, and iRowCount sizes the
        /// padding in GetItemIndex.
        /// </summary>
        private double _ListHeight;
        private int _iColCount;
        private int _iRowCount;
        public double ListHeight
        {
            get { return _ListHeight; }
            set { _ListHeight = value; }
        }
        public int iColCount
        {
            get { return _iColCount; }
            set { _iColCount = value; }
        }
        public int iRowCount
        {
            get { return _iRowCount; }
            set { _iRowCount = value; }
        }
        #endregion
    }
}
