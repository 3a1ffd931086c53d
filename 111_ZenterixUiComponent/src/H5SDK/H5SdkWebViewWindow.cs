/*
 * A WebViewWindow that exposes an H5SupportSDK to page script under the name KiwiJSBridge. Objects
 * given to AddApiObject go to the front of its list, so their methods win over those of the
 * H5CommonSdk appended on load.
 */
using System.Windows;
using Zenterix.UiComponent.H5SDK.Responses;
using Zenterix.UiComponent.WebView;

namespace Zenterix.UiComponent.H5SDK
{
    public class H5SdkWebViewWindow : WebViewWindow
    {
        #region Constants and Fields

        public static readonly DependencyProperty UseCommonSdkProperty =
            DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewWindow), new PropertyMetadata(true));

        private readonly H5SupportSDK _h5SupportSdk = new H5SupportSDK(); 

        #endregion
        public bool UseCommonSdk
        {
            get { return (bool) GetValue(UseCommonSdkProperty); }
            set { SetValue(UseCommonSdkProperty, value); }
        }

        public void AddApiObject(object apiObject)
        {
            _h5SupportSdk.InsertApiObject(apiObject);
        }

        public void RemoveApiObject(object apiObject)
        {
            _h5SupportSdk.RemoveApiObject(apiObject);
        }

        #region Construct
        public H5SdkWebViewWindow()
        {
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The base class registered its Loaded handler first, so the helper process has been
            // launched but is not yet connected here. The object stays unconnected and is
            // announced again once the child window connects.
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            if (UseCommonSdk)
            {
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
        }
        #endregion Construct
    }
}
