/*
 * History popup window that reports which history rows the user has actually seen. Showing the
 * window or scrolling its list restarts a three-second timer. When the timer fires, ReportShow
 * works out the visible row range from the scroll offset and fixed row heights, then sends one
 * exposure event listing those rows from PersonVM.vHistoryItems. The window also greys its content
 * when the view model raises HistoryActGrayFilter. It offers a login button for signed-out users
 * and a button that opens the full history.
 */
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.Shader.Gray;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.Person.ViewModel;

namespace Zenterix.Person.Module.Personal
{
    /// <summary>
    /// HistoryPopup.xaml 的交互逻辑
    /// </summary>
    public partial class HistoryPopup : Window
    {
        private System.Windows.Threading.DispatcherTimer reportTimer;
        /// <summary>
        /// Height of the header above the first row. It depends on login state and is subtracted
        /// from the scroll offset before rows are counted; each row is assumed to be iItemHeight
        /// tall.
        /// </summary>
        private const int iLoginTitleHeight = 30;
        private const int iNoLoginTitleHeight = 54;
        private const int iItemHeight = 30;
        public HistoryPopup()
        {
            // Set before InitializeComponent, so the XAML bindings resolve against the view model
            // as soon as they are created.
            DataContext = PersonVM.Instance;
            InitializeComponent();
            UseLayoutRounding = true;
            PersonVM.Instance.HistoryActGrayFilter += OnHistoryActGrayFilter;
        }
        private void OnHistoryActGrayFilter(bool result)
        {
            // The Effect change goes through InvokeOnUIAsync. A true value installs a new
            // GrayFilter; false sets Effect to null, which removes the grey.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() => {
                try
                {
                    GrayFilter grf = null;
                    if (result)
                    {
                        grf = new GrayFilter();
                    }
                    HistoryPopupGird.Effect = grf;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        public void ShowEx()
        {
            try
            {
                base.Show();
                StartReportTimer();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void SCViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                StartReportTimer();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Works as a debounce: every call restarts the 3000 ms countdown, so a burst of scroll
        /// events produces a single report three seconds after the last one.
        /// </summary>
        private void StartReportTimer() 
        {
            try
            {
                if (null == reportTimer)
                {
                    reportTimer = new System.Windows.Threading.DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(3000);
                    reportTimer.Tick += new EventHandler(ReportShow);
                }
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                reportTimer.Start();
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void ReportShow(object sender, EventArgs e) 
        {
            try
            {
                // Stopping on the first tick makes the timer one-shot. Only a new show or scroll
                // arms it again.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }
                // No report is sent while the window is hidden, while the list is null, or while
                // the viewport has zero size.
                if (Visibility != Visibility.Visible)
                {
                    return;
                }
                if (null == SCViewer || null == PersonVM.Instance.vHistoryItems)
                {
                    return;
                }
                double doubleHeight = SCViewer.ActualHeight;
                double doubleWidth = SCViewer.ActualWidth;
                if ((doubleHeight <= 0) || (doubleWidth <= 0))
                {
                    return;
                }
                var spos = SCViewer.VerticalOffset;
                int titleHeight = PersonVM.Instance.bIsLogin ? iLoginTitleHeight : iNoLoginTitleHeight;
                int iStartIndex = 0;
                int iViewRowCount = 0;
                // Example, logged in (title 30, rows 30), viewport 200 high, offset 0: the full
                // title is visible, leaving 170. 170/30 gives 5 whole rows, and the 20 left over
                // exceeds 15, so 6 rows from index 0 are counted.
                if (spos <= titleHeight)
                {
                    iStartIndex = 0;
                    double restHeight = titleHeight - spos;//可见的标题的剩余高度
                    double restScrollHeight = doubleHeight - restHeight;//标题剩余高度外的可见高度
                    iViewRowCount = (int)(restScrollHeight / iItemHeight);//少于一行float的时候，应该只要一行
                    // iItemHeight / 2 is integer division, so the threshold is 15. A partial row
                    // counts only when more than half of it shows.
                    if (restScrollHeight % iItemHeight > iItemHeight / 2)
                    {
                        iViewRowCount++;
                    }
                }
                else
                {
                    // Example, offset 100 and height 200: (100-30)/30 gives start 2. The partly
                    // scrolled first row keeps 30-10=20 visible. The remaining 180 fit 6 rows,
                    // plus 1 for that first row gives 7, so rows 2 to 8 are counted.
                    iStartIndex = (int)((spos - titleHeight) / iItemHeight);//减去标题高度之后的起始行数
                    double restHeight = iItemHeight - (spos - titleHeight) % iItemHeight;//起始行的剩余高度
                    double restScrollHeight = doubleHeight - restHeight;//第一行剩余可见高度之外的可见高度
                    iViewRowCount = (int)(restScrollHeight / iItemHeight) + 1;//少于一行float的时候，应该只要一行
                    if (restScrollHeight % iItemHeight > iItemHeight / 2)//考虑当出现小数时，小数部分大于一半时，应该多算上一行
                    {
                        iViewRowCount++;
                    }
                }
                int iEndIndex = iStartIndex + iViewRowCount;
                int iCount = PersonVM.Instance.vHistoryItems.Count;
                // Clamped to the list size, so a viewport taller than the remaining rows does not
                // index past the end.
                if (iEndIndex > iCount)
                {
                    iEndIndex = iCount;
                }
                List<string> _lsContentList = new List<string>();
                for (int i = iStartIndex; i < iEndIndex; i++)
                {
                    if (iCount > i)
                    {
                        LocalProtocal.NewHistoryItem it = PersonVM.Instance.vHistoryItems[i];
                        // Each entry is a small JSON object holding the row's anchor uid, game id
                        // and absolute list index.
                        var sContent = $"{{\"anchor_uid\":\"{it.lPid}\",\"game_id\":\"{it.iGameId}\",\"indexpos\":\"{i}\"}}";
                        _lsContentList.Add(sContent);
                    }
                }
                // Entries are separated by commas, so the output looks like
                // "[{...},{...}]". An empty range produces "[]".
                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                foreach (var s in _lsContentList)
                {
                    if (sb.Length > 1)
                    {
                        sb.Append(",");
                    }
                    sb.Append(s);
                }
                sb.Append("]");
                List<Tuple<string, string>> lsParam = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("content_list", sb.ToString())//合集的其中一行
                };
                WelriTo.ReportEventWithPropParam("show/history_list", "曝光历史内容", lsParam, "通用页面","顶部导航/历史浮窗");
                LogHelper.LogInfo($"[QWN] HistoryPopupReportShow:iStartIndex={iStartIndex},iEndIndex={iEndIndex},iViewRowCount={iViewRowCount}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void Login_Clicked(object sender, RoutedEventArgs e)
        {
            // Does nothing when already signed in. Otherwise it starts login against the top
            // window and hides this popup.
            if(!BelvaTra.FXService.Instance.bLogined)
            {
                BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                Hide();
            }
        }

        private void MoreBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the full history view, hides the popup through the optional HidePopup
                // callback, then reports the click with no properties.
                PersonVM.Instance.EnterHistoryCards();
                PersonVM.Instance.HidePopup?.Invoke();
                WelriTo.ReportEventWithPropParam("click/more", "点击更多历史", null, "通用页面", "顶部导航/历史浮窗");
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
