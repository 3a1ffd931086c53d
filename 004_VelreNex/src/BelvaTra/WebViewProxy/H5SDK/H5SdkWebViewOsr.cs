/*
 * Extends WebViewOsr so that, when it loads, it exposes an H5SupportSDK to page script under a
 * fixed name and registers H5CommonSdk on it unless UseCommonSdk is false. The SDK exists from
 * construction, so hosts can add or remove their own API objects before or after loading.
 */
using BelvaTra.WebViewProxy.UI;

namespace BelvaTra.WebViewProxy.H5SDK
{
    public class H5SdkWebViewOsr : WebViewOsr
    {
        public bool UseCommonSdk
        {
            get => (bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        /// <summary>
        /// Defaults to true. It is read only in OnLoaded, so it must be set before the control
        /// loads.
        /// </summary>
        public static readonly System.Windows.DependencyProperty UseCommonSdkProperty =
            System.Windows.DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewOsr), new System.Windows.PropertyMetadata(true));

        /// <summary>
        /// 添加自定义API
        /// </summary>
        /// <param name="apiObject"></param>
        public void AddApiObject(object apiObject)
        {
            _h5SupportSdk.InsertApiObject(apiObject);
        }

        /// <summary>
        /// 移除Api
        /// </summary>
        /// <param name="apiObject"></param>
        public void RemoveApiObject(object apiObject)
        {
            _h5SupportSdk.RemoveApiObject(apiObject);
        }

        private readonly H5SupportSDK _h5SupportSdk = new();

        public H5SdkWebViewOsr()
        {
            // Set in the constructor so the agent string is in place before any page loads.
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            if (UseCommonSdk)
            {
                // Custom objects go in through InsertApiObject and the common SDK through
                // AppendApiObject; their relative lookup order is decided inside H5SupportSDK.
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
        }
    }
}
