/*
 * Wraps one of two browser controls, picked once at construction: the WPF WebBrowser when the flag
 * is true, otherwise the proxy library's WebViewWindow. Placing, navigating and script-object
 * calls each branch on that stored choice and forward to the chosen control. Every method swallows
 * exceptions, so the caller gets no result to check.
 */
using BelvaTra.WebViewProxy.UI;
using System;
using System.Windows.Controls;

namespace Zenterix.PropModule.LocalUI
{
    //IE工厂
    public class WebViewAdapter
    {
        private WebViewWindow chromeWebView = null;
        private WebBrowser ieWebView = null;
        private bool bUseIE = false;
        public WebViewAdapter(bool bIEPriority)
        {
            try
            {
                if (bIEPriority)
                {
                    ieWebView = new WebBrowser();
                }
                else
                {
                    chromeWebView = new WebViewWindow();
                }
                // Set only after the control was created; if the WebBrowser constructor throws,
                // this stays false while chromeWebView stays null, so every later call does
                // nothing.
                bUseIE = bIEPriority;
            }
            catch
            {

            }
        }
        //添加到父控件上
        public void AddGridParrent(Grid gdParent)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        // Children.Add throws if the control already has a parent, and the catch
                        // hides it, so adding the same adapter to a second Grid has no effect.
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
        //导航url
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
                        // Unlike the other branch, the string must be an absolute URI here: a
                        // relative value such as "page.html" makes the Uri constructor throw, and
                        // the catch drops the navigation.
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

        public void SetJsObjcet(object jsObjcet)
        {
            try
            {
                if (bUseIE)
                {
                    if (ieWebView != null)
                    {
                        ieWebView.ObjectForScripting = jsObjcet;
                    }
                }
                else
                {
                    if (chromeWebView != null)
                    {
                        chromeWebView.ObjectForScripting = jsObjcet;
                    }
                }
            }
            catch
            {

            }
        }
    }
}
