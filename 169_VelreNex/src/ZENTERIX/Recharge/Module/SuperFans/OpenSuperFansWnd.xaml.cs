/*
 * Shows the super fans page in an embedded web view: Initialize stores an id and a game id,
 * Window_Loaded builds the address through GetUrl and navigates ContentWebView to it, and the
 * close button closes the window. Initialize must run before the window loads, because GetUrl
 * reads Puid and GameId at that moment and would otherwise put 0 in the query.
 */
using Zenterix.ReCharge;
using Zenterix.ReCharge.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Recharge.Module.SuperFans
{
    /// <summary>
    /// OpenSuperFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenSuperFansWnd : Window
    {
        #region Delegate
        #endregion

        #region Event
        #endregion

        #region Accessor Protected
        #region Property
        private long Puid { get; set; }
        private int GameId { get; set; }
        #endregion
        #endregion

        #region Method
        #endregion

        #region ME
        public OpenSuperFansWnd()
        {
            InitializeComponent();
        }
        #endregion

        #region Accessor Public
        /// <summary>
        /// 设置初始的状态
        /// </summary>
        /// <param name="puid"></param>
        /// <param name="gameid"></param>
        public void Initialize(long puid, int gameid)
        {
            try
            {
                this.Puid = puid;
                this.GameId = gameid;
            }
            catch
            {
            }
        }

        #endregion

        #region Accessor Private
        #endregion

        #region Ques 
        #endregion

        #region Method
        #endregion

        #region Ui Event
        /// <summary>
        /// load后开始navigate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string sUrl = GetUrl();
                // An empty address skips navigation; any exception in GetUrl or Navigate is
                // dropped by the catch.
                if (sUrl.Length > 0)
                {
                    ContentWebView.Navigate(sUrl, false);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 拼接最终url
        /// </summary>
        /// <returns></returns>
        private string GetUrl()
        {
            // IsInTestEnvironment chooses between the test and production host; both templates
            // take the same four placeholders.
            string url = RechargeViewModel.Instance.IsInTestEnvironment() ? @"http://test-hd.zenterix.example/pay_superfans/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&source=pc&gameid={3}"
                : @"https://hd.zenterix.example/pay_superfans/index.html?anchorUid={0}&channelId={1}&subChannelId={2}&source=pc&gameid={3}";


            // Puid fills anchorUid, channelId and subChannelId alike: with Puid 123 and GameId 5
            // the query becomes anchorUid=123&channelId=123&subChannelId=123&source=pc&gameid=5.
            string sUrl = string.Format(url, Puid, Puid, Puid, GameId);
            string sUrlFinal = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(sUrl);
            // The log line shows sUrl, the address before GetWebTokenUri, while the method returns
            // sUrlFinal.
            LogHelper.LogInfo($"SUPERFANS: URL = {sUrl}");
            return sUrlFinal;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// 实现可拖拽
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Dragging anywhere on the window moves it, as long as the left button is still
                // pressed.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }
    }
}
