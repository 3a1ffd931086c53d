/*
 * Window-hosted web view that publishes an H5SupportSDK to page script as KiwiJSBridge when
 * loaded. Handlers added through AddApiObject are searched before earlier ones. If UseCommonSdk is
 * true, which is the default, H5CommonSdk is appended at the end during load so its methods answer
 * only names no other handler declares.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.H5SDK
{
    public class H5SdkWebViewWindow : WebViewWindow
    {
        public bool UseCommonSdk
        {
            get =>(bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        public static readonly DependencyProperty UseCommonSdkProperty =
            DependencyProperty.Register(
                "UseCommonSdk", typeof(bool), typeof(H5SdkWebViewWindow), new PropertyMetadata(true));

        private readonly H5SupportSDK _h5SupportSdk = new H5SupportSDK();

        public void AddApiObject(object apiObject)
        {
            _h5SupportSdk.InsertApiObject(apiObject);
        }
        
        public void RemoveApiObject(object apiObject)
        {
            _h5SupportSdk.RemoveApiObject(apiObject);
        }
        
        public H5SdkWebViewWindow()
        {
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }
        
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);
            // Evaluated on each Loaded event, so setting UseCommonSdk later has no effect on the
            // handler list.
            if (UseCommonSdk)
            {
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
            
        }
    }
}
