/*
 * A WPF window that places a web view adapter inside its gdWeb grid and navigates it to a given
 * URL, logging the address only in the test environment.
 */
using BelvaTra.FloatCtrl;

namespace Zenterix.Recharge.FloatCtrl
{
    using System.Windows;
    using System.Windows.Controls;
    using BelvaTra;
    using BelvaTra.Log;
    using BelvaTra.Net;
    using Zenterix.MsgBus;
    using BelvaTra.WebViewCtrl;

    /// <summary>
    /// Interaction logic for FloatWebViewWin.xaml
    /// </summary>
    public partial class FloatWebViewWin : Window
    {
        private FloatWebViewCtrl parentCtrl;

        //cef适配器
        private WebViewAdapter adapterWebView;

        public FloatWebViewWin()
        {
            InitializeComponent();
            //bIEPriority : false = cefView : true = ieView;
            try
            {
                // The flag goes unchanged to the adapter constructor and into the "use ie" log
                // line.
                bool bCef = CenterInfo.Instance.bIEPriority;
                this.adapterWebView = new WebViewAdapter(bCef);
                Logging.Impl.Info(string.Format("use ie:{0}", bCef), null);
                // This must follow InitializeComponent, which creates gdWeb; if any step throws,
                // the empty catch leaves adapterWebView null.
                this.adapterWebView.AddGridParrent(this.gdWeb);
            }
            catch
            {
            }
        }

        ~FloatWebViewWin()
        {
        }


        /// <summary>
        /// it is just set var ctronl
        /// </summary>
        /// <param name="ctrl"></param>
        public void SetFloatCtrl(FloatWebViewCtrl ctrl)
        {
            this.parentCtrl = ctrl;
        }

        public void Navigate(string source)
        {
            try
            {
                // With a null adapter this throws, and the empty catch turns Navigate into a
                // no-op.
                this.adapterWebView.NavigateUrl(source);
                if (NetImpl.Instance.IsTestEnvironment())
                {
                    Logging.Impl.Info("web url :" + source, null);
                }
            }
            catch
            {
            }
        }

    }
}
