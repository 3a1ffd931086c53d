/*
 * WebViewWindow subclass that, when Loaded fires, exposes its single H5SupportSDK instance to page
 * script as KiwiJSBridge. While UseCommonSdk is true, it also appends an H5CommonSdk to that
 * instance, and API objects added or removed later go to the same instance. The constructor also
 * presets UserAgent and a fixed InspectorPath.
 */
using System.Windows;
using BelvaTra.WebViewProxy.H5SDK;

namespace BelvaTra.WebViewProxy.UI
{
    public class H5SdkWebViewWindow : WebViewWindow
    {
        public static readonly DependencyProperty UseCommonSdkProperty =
            DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewWindow), new PropertyMetadata(true));

        public bool UseCommonSdk
        {
            get => (bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        private readonly H5SupportSDK _h5SupportSdk = new H5SupportSDK();

        public H5SdkWebViewWindow()
        {
            // Create keeps this value and only appends " exe/" plus the assembly version, because
            // "zenterix-pc" is already present.
            UserAgent = "%UA% zenterix-pc";
            InspectorPath = @"D:\front_end\inspector.html"; //测试用

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            // Read when Loaded fires, so a later change takes effect only on the next Loaded.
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
