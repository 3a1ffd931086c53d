/*
 * WebViewOsr subclass that, when Loaded fires, exposes its single H5SupportSDK instance to page
 * script as KiwiJSBridge. While UseCommonSdk is true, which is the default, it also appends an
 * H5CommonSdk to that instance. AddApiObject inserts objects into the same instance and
 * RemoveApiObject removes them.
 */
using System.Windows;
using BelvaTra.WebViewProxy.H5SDK;

namespace BelvaTra.WebViewProxy.UI
{
    public class H5SdkWebViewOsr : WebViewOsr
    {
        public static readonly DependencyProperty UseCommonSdkProperty =
            DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewOsr), new PropertyMetadata(true));

        public bool UseCommonSdk
        {
            get => (bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        private readonly H5SupportSDK _h5SupportSdk = new H5SupportSDK();

        public H5SdkWebViewOsr()
        {
            UserAgent = "%UA% zenterix-pc";

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            // UseCommonSdk is read only when Loaded fires, so changing it afterwards has no effect
            // until the next Loaded.
            if (UseCommonSdk)
            {
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
        }

        public void AddApiObject(object apiObject)
        {
            _h5SupportSdk.InsertApiObject(apiObject);
        }

        public void RemoveApiObject(object apiObject)
        {
            _h5SupportSdk.RemoveApiObject(apiObject);
        }
    }
}
