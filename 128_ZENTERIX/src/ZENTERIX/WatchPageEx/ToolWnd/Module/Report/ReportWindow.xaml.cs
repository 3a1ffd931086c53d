/*
 * Modal, draggable window that hosts the report web page. InitReportWnd stores the user, room,
 * nickname, room description and game id. On Loaded these are URL-encoded into a query string,
 * which LoginService turns into a token-bearing address. That address is loaded into a
 * FloatWebViewCtrl added to the ReportWeb panel.
 */
using System;
using System.Web;
using System.Windows;
using System.Windows.Input;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.WebViewProxy.UI.FloatControls;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Report
{
    /// <summary>
    /// ReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ReportWindow : Window
    {
        private long UId { get; set; }

        private long PId { get; set; }

        private string PNickName { get; set; } = "";

        private string LiveDes { get; set; } = "";

        private int GameId { get; set; }

        private FloatWebViewCtrl _floatReportWebview = null;
        
        public ReportWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only stores values; call it before the window loads, since Window_Loaded reads them once
        /// and later changes are not seen.
        /// </summary>
        public void InitReportWnd(long uid, long pid, string pNick, string liveDes, int gameId)
        {
            UId = uid;
            PId = pid;
            PNickName = pNick;
            LiveDes = liveDes;
            GameId = gameId;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // Lets the user move the window by pressing and dragging on it.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a positive user and room id no web view is created, so the report area
                // stays empty.
                if (UId <= 0 || PId <= 0)
                {
                    return;
                }

                var reportUrl = "https://hd.streaming.example/web/live-room-expose/?";
                if (FXService.Instance.bDevEnv)
                    reportUrl = "http://testhd.streaming.example/web/live-room-expose/?";
                var escapeNick = HttpUtility.UrlEncode(PNickName, System.Text.Encoding.UTF8);
                var escapeLiveDes = HttpUtility.UrlEncode(LiveDes, System.Text.Encoding.UTF8);
                // Interpolated into the query as True or False; it is True unless the source type
                // is 10.
                bool hasVideo = WatchVM.Instance.iCurSourceType != 10;
                int liveStatus = WatchVM.Instance.bIsLiving ? 0 : 1;//0开播，1下播
                reportUrl += $"uid={UId}&pid={PId}&from=pcclient&pNick={escapeNick}&room={escapeLiveDes}&gid={GameId}&hasVideo={hasVideo}&livestatus={liveStatus}";

                var realUrl = LoginService.Instance.GetWebTokenUri(reportUrl);
                _floatReportWebview = new FloatWebViewCtrl();
                ReportWeb.Children.Add(_floatReportWebview);
                // The web view is added even when LoginService returns an empty address, in which
                // case it stays blank.
                if (realUrl.Length != 0)
                {
                    _floatReportWebview.Navigate(realUrl);
                    LogHelper.LogInfo("mount center url :" + reportUrl);
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

    }
}
