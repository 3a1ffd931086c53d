/*
 * Offscreen web view that exposes an H5SupportSDK to page script under the KiwiJSBridge name once
 * the control loads. AddApiObject puts caller handlers ahead of existing ones, so their methods
 * win name lookups. When UseCommonSdk is true, which is the default, the built-in H5CommonSdk is
 * appended last on load as the fallback for names no other handler declares.
 */
using System.Windows;

namespace BelvaTra.WebViewCtrl.H5SDK
{
    public class H5SdkWebViewOsr : WebViewOsr
    {
        public bool UseCommonSdk
        {
            get =>(bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        public static readonly DependencyProperty UseCommonSdkProperty =
            DependencyProperty.Register(
                "UseCommonSdk", typeof(bool), typeof(H5SdkWebViewOsr), new PropertyMetadata(true));

        private readonly H5SupportSDK _h5SupportSdk = new H5SupportSDK();

        public void AddApiObject(object apiObject)
        {
            _h5SupportSdk.InsertApiObject(apiObject);
        }
        
        public void RemoveApiObject(object apiObject)
        {
            _h5SupportSdk.RemoveApiObject(apiObject);
        }
        
        public H5SdkWebViewOsr()
        {
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }
        
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);
            // Read at each Loaded event; changing the property afterwards neither adds nor removes
            // the common handler.
            if (UseCommonSdk)
            {
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
            
        }
    }
}
