/*
 * Shows a push popup bound to the shared AdViewModel singleton, which holds the push id, texts,
 * URL and notice info that both buttons report from. The timer is armed only by Start, and its
 * first tick closes the window. Close reports the push click with the close flag set. Open posts
 * the URL on the message bus, records the open path, and then reports with the flag cleared.
 */
using System.Windows;
using Zenterix.NotifyPopup.ViewModel;
using BelvaTra.MsgBus;
using Wup.Jce;
using VelreNex.SolvoVo;
using BelvaTra.Report;

namespace Zenterix.NotifyPopup.AdPopup
{
    /// <summary>
    /// SubMatchPopupWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SubMatchPopupWnd : Window
    {
        private System.Windows.Threading.DispatcherTimer _time;

        #region "构造函数"

        public SubMatchPopupWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
            DataContext = AdViewModel.Instance;
            // Created idle; nothing closes the window by timer until Start is called.
            _time = new System.Windows.Threading.DispatcherTimer();
            _time.Tick += TimeToClose;
        }

        #endregion

        #region "关闭窗口逻辑"

        /// <summary>
        /// 定时关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeToClose(object sender, System.EventArgs e)
        {
            // Stopping first makes the tick one-shot, so Close is not called again on later
            // intervals.
            _time.Stop();
            Close();
        }

        /// <summary>
        /// 开始倒计时计时
        /// </summary>
        /// <param name="seconds"></param>
        internal void Start(int seconds)
        {
            // The interval is in whole seconds, so Start(15) closes the window about 15 seconds
            // later unless a button closes it first.
            _time.Interval = System.TimeSpan.FromSeconds(seconds);
            _time.Start();
        }

        #endregion

        #region "关闭窗口"

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // The true argument marks this report as a close click; OnOpenClick sends the same
            // fields with false.
            AdViewModel.Instance.ReportClickPush(
                AdViewModel.Instance.lPushId,
                AdViewModel.Instance.iAdPopType,
                AdViewModel.Instance.sTitle,
                AdViewModel.Instance.sAlert,
                AdViewModel.Instance.sUrls,
                true,
                AdViewModel.Instance.baseNoiceInfo.sPcPushType,
                AdViewModel.Instance.baseNoiceInfo.sPcPushSubType,
                AdViewModel.Instance.baseNoiceInfo.bForceShow,
                AdViewModel.Instance.baseNoiceInfo.bShowInLiveRoom);
            Close();
        }

        private void OnOpenClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // If sUrls is null, ToLower throws here, the catch below logs it, and the window
                // stays open with nothing posted.
                var strurl = AdViewModel.Instance.sUrls.ToLower(); //需求调整，切换自定义跳转
                TelmeTo msg = new TelmeTo();
                msg.sUrl = AdViewModel.Instance.sUrls;
                msg.sSource = "Zenterix.NotifyPopup";
                MsgService.PostMsg(msg);
                // With lPushId 42, the heart key open_path is set to push_42.
                WelriTo.SetHeartKey("open_path", string.Format("push_{0}", AdViewModel.Instance.lPushId), true);
                AdViewModel.Instance.ReportClickPush(
                    AdViewModel.Instance.lPushId,
                    AdViewModel.Instance.iAdPopType,
                    AdViewModel.Instance.sTitle,
                    AdViewModel.Instance.sAlert,
                    AdViewModel.Instance.sUrls,
                    false,
                    AdViewModel.Instance.baseNoiceInfo.sPcPushType,
                    AdViewModel.Instance.baseNoiceInfo.sPcPushSubType,
                    AdViewModel.Instance.baseNoiceInfo.bForceShow,
                    AdViewModel.Instance.baseNoiceInfo.bShowInLiveRoom);
                Close();
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }


        #endregion
    }
}
