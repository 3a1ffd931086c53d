/*
 * Extends WebViewOsrRpc the same way: on Loaded it exposes an H5SupportSDK to page script under a
 * fixed name and, while UseCommonSdk is true, appends H5CommonSdk to it. Custom API objects can be
 * added or removed at any time, because the SDK field is created with the control.
 */
using BelvaTra.WebViewProxy.UI;

namespace BelvaTra.WebViewProxy.H5SDK
{
    public class H5SdkWebViewRpc : WebViewOsrRpc
    {
        public bool UseCommonSdk
        {
            get => (bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        /// <summary>
        /// Defaults to true. OnLoaded reads it, so a later change has no effect on a load that has
        /// already happened.
        /// </summary>
        public static readonly System.Windows.DependencyProperty UseCommonSdkProperty =
            System.Windows.DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewRpc), new System.Windows.PropertyMetadata(true));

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

        public H5SdkWebViewRpc()
        {
            // The agent string is assigned before loading so the first request already carries it.
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            if (UseCommonSdk)
            {
                // Common methods are appended, while host objects passed to AddApiObject are
                // inserted; H5SupportSDK decides what that means for lookup.
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
        }
    }
}
