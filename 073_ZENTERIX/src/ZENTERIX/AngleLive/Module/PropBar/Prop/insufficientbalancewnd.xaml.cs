/*
 * Shows a window when a gift cannot be paid for. It hosts a web view on a pay page built from the
 * gift passed to Initialize, and lets that page resize the window, close it or confirm the gift
 * through an InsufficientBalanceJsCallBack. Initialize must run before the window loads, since
 * Window_Loaded builds the page address from the fields it sets. If no address comes back, the web
 * view is replaced by a fixed notice text. A confirmation from the page sends the gift with
 * SendGiftHelper.ReqSendGift and closes the window, and the response goes to
 * SendPropVm.Instance.ShowPayRespBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

using BelvaTra;
using BelvaTra.UI;
using Zenterix.AngleLive;
using System.Windows.Interop;
using Zenterix.AngleLive.Module.PropBar.ViewModel;

namespace Zenterix.AngleLive.Module.PropBar.Prop
{
    public partial class InsufficientBalanceWnd : Window
    {
        /// <summary>
        /// These hold the gift type, count, per-unit gold-bean price and picture URL as passed to
        /// Initialize; they are zero and empty until then.
        /// </summary>
        private int itemType = 0;
        private int itemCount = 0;
        private int itemGoldBean = 0;
        /// <summary>
        /// Filled by UpdateWebToken and returned by GetRechargeUrl; it keeps its previous value if
        /// GetWebTokenUri throws.
        /// </summary>
        private String webTokeUrl = "";
        private String itemPicUrl = "";

        private BelvaTra.WebViewProxy.UI.WebViewWindow webView = null;
        /// <summary>
        /// This same instance is handed to the web view as ObjectForScripting, and its three
        /// delegates are wired to this window's handlers in the constructor.
        /// </summary>
        private InsufficientBalanceJsCallBack JsCallBack = new InsufficientBalanceJsCallBack();
        
        public InsufficientBalanceWnd()
        {
            this.InitializeComponent();
            this.Unloaded += RechargeWnd_Unloaded;

            JsCallBack.EventChangeSize += OnJsChangSize;
            JsCallBack.EventCloseWindow += OnJsCloseWindow;
            JsCallBack.EventSendGiftNow += OnJsSendGiftNow;

            try
            {
                // webView init
                webView = new BelvaTra.WebViewProxy.UI.WebViewWindow();
                if (webView != null)
                {
                    gdWeb.Children.Add(webView);
                    webView.ObjectForScripting = JsCallBack;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        public void OnJsChangSize(int nWidth, int nHeight)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    LogHelper.LogInfo(string.Format("InsufficientBalanceWnd: OnJsChangSize call windth={0}, height={1}", nWidth, nHeight));
                    // Adds 2 to the width and 47 to the height that the page asks for; for
                    // example, 400 by 300 becomes 402 by 347.
                    this.Width = nWidth + 2;
                    this.Height = nHeight + 45+2;
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }
            });
        }

        public void OnJsCloseWindow()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    LogHelper.LogInfo("InsufficientBalanceWnd: OnJsCloseWindow call");
                    Close();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }

            });
        }

        public void OnJsSendGiftNow(int nGiftType, int nGiftCount)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    LogHelper.LogInfo(string.Format("InsufficientBalanceWnd: OnJsSendGiftNow call id={0}, count={1}, old_id={2}, old_count={3}", nGiftType, nGiftCount, itemType, itemCount));
                    // Ignores the request unless the type and count equal those given to
                    // Initialize, so the page can only confirm the gift the window was opened for.
                    // For example, a call with 5 and 10 after Initialize(5, 10, ...) proceeds,
                    // while 5 and 1 returns without sending.
                    if (nGiftType != itemType || nGiftCount != itemCount)
                    {
                        return;
                    }
                    
                    var uid = PropBarVM.Instance.Pid;
                    var pid = uid;
                    // The sender and receiver ids both come from PropBarVM.Instance.Pid, and
                    // bIsJiaoyou is fixed to false. The result arrives later through
                    // _onPayRspCallBack.
                    var payModel = new ElteVio.SendModel
                    {
                        lPid = uid,
                        iItemId = itemType,
                        iItemCount = itemCount,
                        itemGoldBean = itemGoldBean,
                        itemGiftPicUrl = itemPicUrl,

                        bIsJiaoyou = false,
                        lReceiveGiftUid = pid,
                        lRoomId = PropBarVM.Instance.RoomId,
                        iFromType = PropBarVM.Instance.iFromType,
                        actCallBack = _onPayRspCallBack,
                    };
                    ElteVio.SendGiftHelper.ReqSendGift(payModel);
                    // The window closes right after the request is issued, without waiting for the
                    // response.
                    this.Close();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                }

            });
        }

        private void _onPayRspCallBack(ElteVio.SendGiftRsp rsp)
        {
            SendPropVm.Instance.ShowPayRespBox(rsp);
        }

        // 初始化传入参数
        public void Initialize(int iType, int iCount, int iGoldBean, String sPicUrl)
        {
            try
            {
                // Only stores the four values and does not navigate, so calling it after the
                // window has loaded leaves the current page unchanged.
                itemType = iType;
                itemCount = iCount;
                itemGoldBean = iGoldBean;
                itemPicUrl = sPicUrl;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void RechargeWnd_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Navigates to a blank page so the pay page is left when the window is unloaded; a
                // null webView is skipped.
                webView?.Navigate("about:blank");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is only called while the left button is still pressed, since WPF's
                // DragMove throws otherwise.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // 窗口加载时进行URL拼接
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                String url = GetRechargeUrl();
                // An empty result from GetRechargeUrl, including the one it returns after an
                // exception, leads to the notice text instead of navigation.
                if (url.Length > 0)
                {
                    // 给浏览器设置url
                    webView?.Navigate(url);

                    if (FXService.Instance.bDevEnv)
                    {
                        LogHelper.LogInfo("web url :" + url);
                    }
                }
                else
                {
                    TextBlock noInfoText = new TextBlock();
                    noInfoText.Text = "余额不足，请使用直播客户端充值！";
                    noInfoText.Foreground = Brushes.Black;
                    noInfoText.FontSize = 16;
                    noInfoText.HorizontalAlignment = HorizontalAlignment.Center;
                    noInfoText.VerticalAlignment = VerticalAlignment.Center;

                    // dom加内容
                    gdWeb.Children.Clear();
                    // Clearing gdWeb removes the web view added in the constructor, so only the
                    // notice shows.
                    gdWeb.Children.Add(noInfoText);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void UpdateWebToken(string BaseUrl)
        {
            try
            {
                webTokeUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(BaseUrl);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private String GetRechargeUrl()
        {
            try
            {
                String url = "";
                if (FXService.Instance.bDevEnv)
                {
                    // The dev environment flag picks the test page, and otherwise the production
                    // page is used. Both carry the same query, where goldbean is the total price,
                    // itemGoldBean times itemCount; for example, 20 times 10 gives 200.
                    url = String.Format(
                    @"https://test-hd.paytips.example/pay/paytips.html?source=pc2&goldbean={0}&prod_id={1}&count_by_group={2}&imgURL={3}",
                    (itemGoldBean * itemCount),
                    itemType,
                    itemCount,
                    itemPicUrl);
                }
                else
                {
                    url = String.Format(
                    @"https://hd.paytips.example/pay/paytips.html?source=pc2&goldbean={0}&prod_id={1}&count_by_group={2}&imgURL={3}",
                    (itemGoldBean * itemCount),
                    itemType,
                    itemCount,
                    itemPicUrl);
                }

                // 添加token
                UpdateWebToken(url);
                // The token step's result, not the plain url, is what gets returned; the plain url
                // is only logged.
                String webUrl = webTokeUrl;
                LogHelper.LogInfo("InsufficientBalanceWnd: url=" + url);

                return webUrl;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return "";
        }
    }
}
