/*
 * Runs the subscription popup window: it binds to the shared PersonVM, greys its grid on
 * SubscribeActGrayFilter, and sends click and exposure reports. ShowEx and every scroll restart
 * one three-second DispatcherTimer, so ReportShow fires only after three quiet seconds. ReportShow
 * then works out the visible rows from the scroll offset and reports them as one JSON array. Every
 * handler catches its exceptions and logs only the message.
 */
using Zenterix.Person.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using BelvaTra;

namespace Zenterix.Person.Module.Subscribe
{
    /// <summary>
    /// Subscription.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribePopup : Window
    {
        /// <summary>
        /// Created on first use and reused; each start restarts the three-second countdown.
        /// </summary>
        private DispatcherTimer reportTimer;
        /// <summary>
        /// Fixed row height in pixels that ReportShow uses to turn the scroll offset into a row
        /// index.
        /// </summary>
        private const int iItemHeight = 70;

        /// <summary>
        /// Rows reported when the top row is at most half hidden; one more row is reported when it
        /// is more than half hidden.
        /// </summary>
        private const int iFillMaxItemCount = 5;
        private const int iHalfMaxItemCount = 6;

        public SubscribePopup()
        {
            this.DataContext = PersonVM.Instance;
            InitializeComponent();
            this.UseLayoutRounding = true;
            PersonVM vm = PersonVM.Instance;
            vm.SubscribeActGrayFilter += OnSubscribeActGrayFilter;
        }

        private void OnSubscribeActGrayFilter(bool result)
        {
            // The effect is set through InvokeOnUIAsync so that the change happens on the UI
            // thread even when the event is raised elsewhere.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    BelvaTra.Shader.Gray.GrayFilter filter = null;
                    if (result)
                    {
                        filter = new BelvaTra.Shader.Gray.GrayFilter();
                    }

                    // True sets a new grey filter; false sets null, which removes any effect the
                    // grid had.
                    SubscribePopupGrid.Effect = filter;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }


        public void ReqSubscribeList()
        {
            PersonVM.Instance.CheckUpdateSubscribe();
        }

        private void SubscribePopShowCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup hides before the report is built, so it still closes if building the
                // report throws.
                this.Hide();
                Model.SubscribeItem popup = (sender as Button).Tag as Model.SubscribeItem;
                List<Tuple<string, string>> proper = new List<Tuple<string, string>>();
                proper.Add(new Tuple<string, string>("anchor_uid", popup.lUserId.ToString()));  //主播uid
                proper.Add(new Tuple<string, string>("game_id", popup.iGameId.ToString()));  //游戏id
                proper.Add(new Tuple<string, string>("indexpos", PersonVM.Instance.LiveSubscribe.IndexOf(popup).ToString()));  //位置
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/subscribe_list", "点击订阅列表", proper, "通用页面", "顶部导航/订阅浮窗");//新增埋点
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnViewAllBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                PersonVM.Instance.ViewAllSubsCmd.Execute(null);
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("click/more", "点击更多订阅", null, "通用页面", "顶部导航/订阅浮窗");//新增埋点
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Call this instead of Show so that the exposure report is scheduled each time the popup
        /// opens.
        /// </summary>
        public void ShowEx()
        {
            try
            {
                this.Show();
                StartReportTimer();
            }
            catch (Exception ex)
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
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void StartReportTimer()
        {
            try
            {
                if (reportTimer == null)
                {
                    reportTimer = new DispatcherTimer();
                    reportTimer.Interval = TimeSpan.FromMilliseconds(3 * 1000);

                    reportTimer.Tick += ReportShow;
                }
                // Stop then Start restarts the interval, so a call just before the tick pushes the
                // report back by a full three seconds again.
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
                // Stopping here makes each timer start produce at most one report.
                if (reportTimer.IsEnabled)
                {
                    reportTimer.Stop();
                }

                // Skips the report when the popup was hidden during the wait, for example after an
                // entry click.
                if (this.Visibility != System.Windows.Visibility.Visible)
                {
                    return;
                }
                if (SCViewer == null || PersonVM.Instance.LiveSubscribe == null)
                {
                    return;
                }
                double dViewHeight = SCViewer.ActualHeight;
                double dViewWidth = SCViewer.ActualWidth;
                // A zero size means the viewer is not laid out yet, so there is nothing visible to
                // report.
                if (dViewHeight <= 0 || dViewWidth <= 0)
                {
                    return;
                }

                double dViewVerticalOffset = SCViewer.VerticalOffset;
                // Integer division gives the first row at least partly in view: an offset of 175
                // gives row 2, since 175 / 70 is 2.5.
                int iStartIndex = (int)(dViewVerticalOffset / iItemHeight);
                int iViewRowCount = 0;
                // The remainder is how far that top row has scrolled out. At 175 the remainder is
                // 35, not above 70 / 2 = 35, so 5 rows are counted; at 200 it is 60, so 6 rows are
                // counted.
                if (dViewVerticalOffset % iItemHeight == 0)
                {
                    iViewRowCount = iFillMaxItemCount; //满屏展示至少5
                }
                else if (dViewVerticalOffset % iItemHeight <= iItemHeight / 2)
                {
                    iViewRowCount = iFillMaxItemCount; //满屏展示至少5
                }
                else
                {
                    iViewRowCount = iHalfMaxItemCount; //半行展示至少6
                }

                // The end index is exclusive: at offset 175 with 10 items, rows 2 to 6 are
                // reported, while with 4 items the end is clamped to 4, leaving rows 2 and 3.
                int iEndIndex = iStartIndex + iViewRowCount;
                int iMaxCount = PersonVM.Instance.LiveSubscribe.Count;
                if (iEndIndex > iMaxCount)
                {
                    iEndIndex = iMaxCount;
                }

                //可视范围列表
                List<string> arySubsInfo = new List<string>();
                for (int i = iStartIndex; i < iEndIndex; i++)
                {
                    if (iMaxCount > i)
                    {
                        Model.SubscribeItem info = PersonVM.Instance.LiveSubscribe[i];
                        // Doubled braces in the format string produce literal braces, giving one
                        // JSON object per row with all three values as strings.
                        string strInfo = string.Format("{{\"anchor_uid\":\"{0}\",\"game_id\":\"{1}\",\"indexpos\":\"{2}\"}}",
                                   info.lUserId, info.iGameId, i);
                        arySubsInfo.Add(strInfo);
                    }
                }

                // Builds a JSON array by hand. Elements are separated by commas, for example
                // [{...},{...}], and an empty list gives [].
                StringBuilder s_param = new StringBuilder();
                s_param.Append("[");
                foreach (string strElem in arySubsInfo)
                {
                    // A length greater than 1 means an element already follows the opening
                    // bracket, so a comma goes first.
                    if (s_param.Length > 1)
                    {
                        s_param.Append(",");
                    }
                    s_param.Append(strElem);
                }
                s_param.Append("]");
                List<Tuple<string, string>> param = new List<Tuple<string, string>>();
                param?.Add(new Tuple<string, string>("content_list", s_param.ToString()));  //曝光内容列表
                BelvaTra.Report.WelriTo.ReportEventWithPropParam("show/subscribe_list", "曝光订阅内容", param, "通用页面", "顶部导航/订阅浮窗");//新增埋点

                LogHelper.LogInfo(string.Format("[ABC] SubscribePopupReportShow:iStartIndex={0},iEndIndex={1},iViewRowCount={2}", iStartIndex, iEndIndex, iViewRowCount));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
