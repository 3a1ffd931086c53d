/*
 * Extends WebViewWindow so that page script can reach an H5SupportSDK, which it registers on
 * Loaded under a fixed name together with H5CommonSdk when UseCommonSdk is true. Host-specific API
 * objects go onto the same SDK through AddApiObject and RemoveApiObject, at any point in the
 * control's life.
 */
using BelvaTra.WebViewProxy.UI;

namespace BelvaTra.WebViewProxy.H5SDK
{
    public class H5SdkWebViewWindow : WebViewWindow
    {
        public bool UseCommonSdk
        {
            get => (bool)GetValue(UseCommonSdkProperty);
            set => SetValue(UseCommonSdkProperty, value);
        }

        /// <summary>
        /// Defaults to true. Its value matters only at the moment Loaded fires.
        /// </summary>
        public static readonly System.Windows.DependencyProperty UseCommonSdkProperty =
            System.Windows.DependencyProperty.Register("UseCommonSdk", typeof(bool), typeof(H5SdkWebViewWindow), new System.Windows.PropertyMetadata(true));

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

        public H5SdkWebViewWindow()
        {
            // Assigned in the constructor, ahead of any navigation.
            UserAgent = "%UA% zenterix-pc";
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CreateScriptObject("KiwiJSBridge", _h5SupportSdk);

            if (UseCommonSdk)
            {
                // The common SDK uses AppendApiObject while custom objects use InsertApiObject;
                // the resulting order is up to H5SupportSDK.
                _h5SupportSdk.AppendApiObject(new H5CommonSdk());
            }
        }
    }
}
