namespace BelvaTra.WebViewProxy.H5SDK
{
    public partial class H5SupportSDK
    {
        /// <summary>
        /// The CefSharp views keep one SDK object across restarts and insert their API object on
        /// each start: stopping drops the registered objects and the script host.
        /// </summary>
        public void Clean()
        {
            _h5SdkApiObject.Clear();
            SetScriptHost(null);
        }
    }
}
