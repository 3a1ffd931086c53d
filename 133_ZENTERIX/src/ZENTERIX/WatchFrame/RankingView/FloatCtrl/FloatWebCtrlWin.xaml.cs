/*
 * Window holding the WebCtrl web view. Its constructor registers an H5SDKAPIFuction instance
 * through WebCtrl.AddApiObject, and Navigate forwards an address to the view as a string.
 * FloatWebCtrl creates it, calls SetFloatCtrl and drives its position and visibility.
 */
using System;
using System.Windows;
using Zenterix.UiComponent.H5SDK;
using Zenterix.UiComponent.H5SDK.Responses;
using Zenterix.UiComponent.WebView;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    /// <summary>
    /// Interaction logic for FloatWebCtrlWin.xaml
    /// </summary>
    public partial class FloatWebCtrlWin : Window
    {
        private FloatWebCtrl parentCtrl = null; //父控件

        public FloatWebCtrlWin()
        {
            InitializeComponent();

            WebCtrl.AddApiObject(new H5SDKAPIFuction());
        }

        ~FloatWebCtrlWin()
        {
        }
      
        public void SetFloatCtrl(FloatWebCtrl ctrl)
		{
			parentCtrl = ctrl;
		}

        /// <summary>
        /// WebCtrl is cast to WebViewWindow, and the address goes over as source.ToString().
        /// </summary>
        public void Navigate(Uri source)
        {
            ((WebViewWindow)this.WebCtrl).Navigate(source.ToString());
        }

    }
}
