/*
 * Lists history cards grouped in PersonVM.vHistoryItemCards and reports which items are on screen.
 * When the list resizes, CardWidth is recomputed so that columns are at least 318 wide. A scroll,
 * or becoming visible again after the first time, restarts a 1.5 s timer. When that timer fires,
 * ReportShow estimates the visible items from fixed layout heights, not from measured controls. It
 * walks the groups to find the viewport's top, fills the remaining height with the following
 * groups, and sends the items in JSON batches of ten. IsVisibleChanged also mirrors visibility
 * into PersonVM.bShowHistory.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.UI.Wnd;
using BelvaTra.Login;
using System.Text;
using System.Windows.Threading;
using BelvaTra.Report;

namespace Zenterix.Person.Module.Personal
{
    /// <summary>
    /// HistoryPage.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPage : UserControl
    {
        public const double DefaultCardWidth = 318d;

        /// <summary>
        /// Layout heights that ReportShow uses to map the scroll offset to rows; its estimate holds
        /// only while these agree with the rendered card heights.
        /// </summary>
        private const int iLoginTipHeight = 35;
        private const int iTitleHeight = 60;
        private const int iGridMarginTop = 10;
        private const int iItemHeight = 110;
        private const int iItemMarginTop = 20;

        /// <summary>
        /// Makes the first IsVisibleChanged skip the exposure report; later changes to visible
        /// trigger it.
        /// </summary>
        bool bIsFirstVisible = true;

        public HistoryPage()
        {
            InitializeComponent();
            base.UseLayoutRounding = true;
            base.DataContext = Zenterix.Person.ViewModel.PersonVM.Instance;
        }

        private void Login_Clicked(object sender, RoutedEventArgs e)
        {
            // Login is started only when not already logged in; otherwise the click does nothing.
            if (!FXService.Instance.bLogined)
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd());
            }
        }

        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            double width = e.NewSize.Width;
            // A width below 1 is logged and skipped, and the previous CardWidth stays in place.
            if (width < 1)
            {
                LogHelper.LogError("itemControl width < 1");
                return;
            }
            // Example: width 700 gives floor(700/318)=2 columns, each 350 wide. Width below 318
            // gives 1 column as wide as the control.
            double div = Math.Max(1d, Math.Floor(width / DefaultCardWidth));
            Zenterix.Person.ViewModel.PersonVM.Instance.CardWidth = width / div;
        }

        private void SCViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Each scroll event restarts the timer, so the report fires only once scrolling
                // has been still for 1.5 s.
                StartReportTimer();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void StartReportTimer()
        {
            try
            {
                // Created lazily on first use and reused afterwards, with ReportShow as its single
                // Tick handler.
                if (null == reportTimer)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    reportTimer.Tick += new EventHandler(ReportShow);
                }
                // Stopping before starting restarts the 1.5 s interval, so repeated calls push the
                // report later.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();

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
                // Stopped at once so that each restart yields exactly one report.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                //设计_X _1.3数据字典需求V1.0_20206102.pdf P248
                if (Visibility != Visibility.Visible)
                {
                    return;
                }
                if (null == SCViewer || Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards == null)
                {
                    return;
                }
                double vOffset = SCViewer.VerticalOffset;
                // Example: ActualWidth 700 and CardWidth 350 give 2 columns.
                int iColCount = (int)Math.Floor(SCViewer.ActualWidth / Zenterix.Person.ViewModel.PersonVM.Instance.CardWidth);
                int iStartIndex = 0;
                List<string> reportItems = new List<string>();
                // Adds items j in [iStart, iEnd) of group iCtrlIndex as JSON objects. indexpos
                // comes from iStartIndex, which goes up by one per item, so positions continue
                // across groups.
                void FillReport(int iStart, int iEnd, int iCtrlIndex)
                {
                    for (var j = iStart; j < iEnd; j++)
                    {
                        var tItem = Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards[iCtrlIndex].vHistoryItems[j];
                        var strItem = String.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\"}}", tItem.lPid, tItem.iGameId, iStartIndex++);
                        reportItems.Add(strItem);
                    }
                }
                int iCurCtrlIndex = 0;//前一个没曝光到的控件Index
                int iCurColIndex = 0;//前面已走过的卡片项总数
                double vLastHeight = 0;//最后一个曝光的数据高度
                int iRowCount = 0;
                // Subtracts each whole group's height from vOffset until it reaches the group that
                // holds the viewport's top edge.
                foreach (var t in Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards)
                {
                    int itemCount = t.vHistoryItems.Count;
                    int iLineCount = (int)Math.Ceiling(itemCount * 1.0d / iColCount);
                    int hederHeight = iTitleHeight;
                    // Only while no earlier items have been passed does the group get the top
                    // margin, plus the login tip when not logged in.
                    if (iCurColIndex == 0)
                    {
                        hederHeight += iGridMarginTop;
                        if (!Zenterix.Person.ViewModel.PersonVM.Instance.bIsLogin) hederHeight += iLoginTipHeight;
                    }
                    // Example: first group, logged in, 5 items in 2 columns: 3 lines, so 60 + 10 +
                    // 3*110 = 400.
                    vLastHeight = hederHeight + iLineCount * iItemHeight;
                    if (vOffset - vLastHeight < 0)
                    {
                        //info 因是封面卡片 要减去标题高度
                        int viLine = 0;// vOffset向下取整取到的行数，初始化成第1行
                        // A top edge inside the header means reporting starts from the group's
                        // first item.
                        if (vOffset < hederHeight)
                        {
                            viLine = 0;
                            iStartIndex = iCurColIndex;
                        }
                        else
                        {
                            // Example: vOffset 250 gives (250 - 60 + 20) / 110 = 1, so reporting
                            // starts at row 1, item index 2 with 2 columns.
                            viLine = (int)((vOffset - 60 + 20) / iItemHeight);
                            iStartIndex = iCurColIndex + viLine * iColCount;
                        }
                        // Reports from that row to the end of the group, even rows below the
                        // viewport's bottom.
                        FillReport(viLine * iColCount, itemCount, iCurCtrlIndex);
                        break;
                    }
                    else//已经走过了此行，再进入循环计算剩余行
                    {
                        iCurCtrlIndex++;
                        // The whole group lies above the viewport; move past it and keep the
                        // running item count.
                        vOffset -= vLastHeight;
                        iCurColIndex += itemCount;
                    }
                }
                // 计算遮挡区域中偏移的量, 主要是偏移的高度和（容器底部-遮罩高度）的差值
                double curY = vLastHeight - vOffset;
                // Height left in the viewport below the group where the first loop stopped.
                double remainHeight = SCViewer.ActualHeight - curY;
                // Later groups that fit completely are reported in full. The first one that does
                // not fit reports rows up to the partly visible one if more than 80 units remain,
                // and otherwise ends the loop.
                for (int i = iCurCtrlIndex + 1; i < Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards.Count; i++)
                {
                    var tVec = Zenterix.Person.ViewModel.PersonVM.Instance.vHistoryItemCards[i];
                    int itemCount = tVec.vHistoryItems.Count;
                    int iLineCount = (int)Math.Ceiling(itemCount * 1.0d / iColCount);
                    double notCoverHeight = iTitleHeight + iLineCount * iItemHeight;
                    if (remainHeight - notCoverHeight < 0)
                    {
                        if (remainHeight > 80)
                        {
                            // Example: remainHeight 300, 2 columns, 9 items. (300 - 60) / 110 = 2,
                            // so min(9, 3*2) = 6 items are reported.
                            int viLine = (int)((remainHeight - 60) / iItemHeight);
                            int itemMaxCount = Math.Min(itemCount, (viLine + 1) * iColCount);
                            FillReport(0, itemMaxCount, i);
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    // This group fits completely; use up its height and report all its items.
                    remainHeight = remainHeight - notCoverHeight;
                    FillReport(0, itemCount, i);
                }
                // Example: 23 items are sent as three events of 10, 10 and 3, each content_list
                // shaped as "[{...},{...}]".
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                int iAddCount = 0;
                foreach (var t in reportItems)
                {
                    sb.Append(t);
                    iAddCount++;
                    // A batch closes at every tenth item and at the last one; commas go only
                    // between items within a batch.
                    if (iAddCount % 10 == 0 || iAddCount >= reportItems.Count)
                    {
                        sb.Append("]");
                        List<Tuple<string, string>> tables = new List<Tuple<string, string>>();
                        tables?.Add(new Tuple<string, string>("content_list", sb.ToString()));
                        WelriTo.ReportEventWithPropParam("show/live_card", "曝光直播卡片", tables, "历史页", "直播卡片");
                        sb.Clear();
                        sb.Append("[");
                    }
                    else
                    {
                        sb.Append(",");
                    }
                }
                // At this point iStartIndex is one past the last indexpos used.
                LogHelper.LogInfo(String.Format("[KMR] HistoryPageReportShow:iStartIndex={0},ReportItemCount={1}", iStartIndex, reportItems.Count));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Created by StartReportTimer on first use.
        /// </summary>
        DispatcherTimer reportTimer;

        private void HistoryPage_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isVisible;
                // A NewValue that does not parse as a bool leaves isVisible false.
                bool.TryParse(e.NewValue.ToString(), out isVisible);
                // Mirrored on every change, including the first.
                Zenterix.Person.ViewModel.PersonVM.Instance.bShowHistory = isVisible;
                if (bIsFirstVisible)
                {
                    bIsFirstVisible = false;
                }
                else
                {
                    if (isVisible)
                    {
                        StartReportTimer();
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
