/*
 * Shows a recharge web page inside a draggable window. The constructor creates a WebViewAdapter in
 * gdWeb and picks its mode from CenterInfo's bIEPriority. Window_Loaded builds the address with
 * GetRechargeUrl and navigates to it. On unload the page is replaced with about:blank, but only
 * when bUseIE is set. RechargeWndType has to be set before the window loads, because it is read
 * only while the address is built.
 */
using BelvaTra.Kit;
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MsgBus;
using static Zenterix.MsgBus.UPWork.ShowRecharge;

namespace Zenterix.Recharge.Gold
{
    /// <summary>
    /// RechargeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RechargeWnd : Window
    {
        public int RechargeWndType { get; set; } = 1;
        private WebViewAdapter adapterWebView;
        private bool bUseIE;//判断是否使用IE 加载界面
        public RechargeWnd()
        {
            InitializeComponent();
            this.Unloaded += RechargeWnd_Unloaded;
            // Any exception here is swallowed, which can leave adapterWebView null; the later
            // calls use ?. so the window still opens, just with no page in it.
            try
            {
                 bUseIE = CenterInfo.Instance.bIEPriority;
                adapterWebView = new WebViewAdapter(bUseIE);
                 Logging.Impl.Info(string.Format("use ie:{0}", bUseIE));
                adapterWebView.AddGridParrent(this.gdWeb);
            }
            catch {

            }
        }
        private void RechargeWnd_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (bUseIE)//关闭h5界面.
                {
                    adapterWebView?.NavigateUrl("about:blank");
                }
            }
            catch { }
        }
        /// <summary>
        /// DragMove only works while the left button is down, so the pressed check guards it;
        /// anything it still throws is swallowed.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {}
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch { }
        }
        /// <summary>
        /// load 界面开始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string rechargeUrl = GetRechargeUrl();
                // GetRechargeUrl returns an empty string on any failure, and then nothing is
                // loaded.
                if (rechargeUrl.Length > 0)
                {
                    adapterWebView?.NavigateUrl(rechargeUrl);
                    if (Config.Impl.IsInTestEnvironment())
                    {
                        Logging.Impl.Info("web url :" + rechargeUrl);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 获取充值地址
        /// </summary>
        /// <returns></returns>
        private string GetRechargeUrl()
        {
            try
            {   //类型（1充值页，2兑换页，3订单页）

                string newUri = "";
            // Both branches build the same query and differ only in base address; for example
            // RechargeWndType 2 with lRoomPid 1234 gives type=2&isNewPC=1&lp=1234.
            if (Config.Impl.IsInTestEnvironment())
            {
                    newUri = string.Format("http://test-hd.zenterix.com/pay/?type={0}&isNewPC=1&lp={1}", RechargeWndType, CenterInfo.Instance.lRoomPid);
            }
            else
            {
                    newUri = string.Format("https://hd.zenterix.com/pay/?type={0}&isNewPC=1&lp={1}", RechargeWndType, CenterInfo.Instance.lRoomPid);
                }
                string tokenurl = CenterInfo.Instance.GetWebtokenUri(newUri);
            // An empty result from GetWebtokenUri falls back to the plain address, so the page
            // still loads without it.
            if (tokenurl.Length == 0)
            {
                    tokenurl = newUri;
                }
                return tokenurl;
            }
            catch { }
            return "";
        }
    }
}
