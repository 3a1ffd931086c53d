/*
 * Hides the choice between a WPF WebBrowser and a WebViewWindow behind one adapter: the
 * constructor creates only one of them according to bIEPriority, and AddGridParrent and
 * NavigateUrl act on whichever was created. If creation throws, bUseIE stays false and
 * chromeWebView null, so later calls do nothing. Every method swallows its exceptions.
 */
using System;
using System.Windows.Controls;
using BelvaTra.WebViewProxy.UI;

namespace Zenterix.Recharge.Module.Ui
{
    /// <summary>
    /// 隔离老版本和新版本的接口
    /// </summary>
    public class WebViewAdapter
    {
        #region ME
        public WebViewAdapter(bool bIEPriority)
        {
            try
            {
                if (bIEPriority)
                {
                    this.ieWebView = new WebBrowser();
                }
                else
                {
                    this.chromeWebView = new WebViewWindow();
                }
                // bUseIE is set only after the chosen view has been created.
                this.bUseIE = bIEPriority;
            }
            catch
            {
            }
        }
        #endregion

        #region Accessor Public
        /// <summary>
        /// 将Webview放在Grid中
        /// </summary>
        /// <param name="gdParent"></param>
        public void AddGridParrent(Grid gdParent)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // A WPF element can have only one parent, so adding the same view to a
                        // second grid throws and is dropped by the catch.
                        gdParent.Children.Add(ieWebView);
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        gdParent.Children.Add(chromeWebView);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 导航到确定域名
        /// </summary>
        /// <param name="sUrl"></param>
        public void NavigateUrl(string sUrl)
        {
            try
            {
                if (string.IsNullOrEmpty(sUrl))
                {
                    return;
                }

                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // new Uri rejects relative or malformed strings with UriFormatException,
                        // which the catch drops; the other branch passes the string as is.
                        ieWebView.Navigate(new Uri(sUrl));
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        chromeWebView.Navigate(sUrl, false);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Accessor Private
        private WebViewWindow chromeWebView = null;
        private WebBrowser ieWebView = null;
        private bool bUseIE;

        #endregion
    }
}
