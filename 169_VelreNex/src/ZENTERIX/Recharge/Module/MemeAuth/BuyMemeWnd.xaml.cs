/*
 * Shows the meme package purchase page in a draggable window and holds the static BuyMemeUrl
 * builder for that page's link. The window keeps the profile and package ids it is given at
 * construction. On load it builds the link from FXService's dev-environment flag and asks the
 * login service for a tokenized form. It then adds a FloatWebViewCtrl to gdWeb and navigates only
 * when that tokenized form is non-empty.
 */
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.WebViewProxy.UI.FloatControls;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Zenterix.ReCharge.Module.MemeAuth
{
    public partial class BuyMemeWnd : Window
    {
        private FloatWebViewCtrl _floatNobleWebview = null;

        //当前屏幕的缩放比
        private double _pixelPerDip = 1;
        private string _pid = "";
        private string _packageid = "";

        /// <summary>
        /// The ids arrive as strings; the view model converts its long values before calling.
        /// </summary>
        public BuyMemeWnd(string pid, string packageid)
        {
            InitializeComponent();
            _pid = pid;
            _packageid = packageid;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

                //页面链接
                string sUrl = BuyMemeUrl.Get(FXService.Instance.bDevEnv, _pid, _packageid);

                // Both branches below log the same untokenized link, so the log does not show
                // whether a token was obtained.
                string sUrlToken = LoginService.Instance.GetWebTokenUri(sUrl);
                if (sUrlToken.Length > 0)
                {
                    LogHelper.LogInfo("Buy Meme: url=" + sUrl);
                }
                else
                {
                    LogHelper.LogInfo("Buy Meme: url=" + sUrl);
                }

                // The web control is created and added on each Loaded, not in the constructor.
                this._floatNobleWebview = new FloatWebViewCtrl();
                this.gdWeb.Children.Add(this._floatNobleWebview);
                // With an empty token the control is still added to gdWeb but is given no page.
                if (sUrlToken.Length > 0)
                {
                    _floatNobleWebview?.Navigate(sUrlToken);
                }
            }
            catch (Exception ex)
            {

            }
        }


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
            catch (Exception ex)
            {

            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {

            }

        }
    }

    /// <summary>
    /// The meme-pay page's link, apart from the window so that SynoTec's recharge pages, which open
    /// it in their own page window, build the same one.
    /// </summary>
    public static class BuyMemeUrl
    {
        public static string Get(bool bDevEnv, string pid, string packageid)
        {
            string sUrl = "";
            if (bDevEnv)
                sUrl = string.Format("https://staging-activity.example/web/expressionPay/test/index.html?profileUid={0}&lPackageId={1}",
                pid, packageid);
            else
                sUrl = string.Format("https://activity.example/web/expressionPay/index.html?profileUid={0}&lPackageId={1}",
                     pid, packageid);
            return sUrl;
        }
    }
}
