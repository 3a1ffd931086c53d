/*
 * Per-call handle given to every SDK method. It pairs the owning H5SupportSDK with the script
 * callback. Each of Finish, Error and Cancel marks the call handled and forwards exactly one
 * response with status ok, fail or cancel.
 */
using Zenterix.IPC.WebView.Js;

namespace BelvaTra.WebViewCtrl.H5SDK
{
    public class H5SdkApi
    {
        /// <summary>
        /// InvokeApi reads this after the handler returns and sends a default ok response only
        /// while it is still false.
        /// </summary>
        public bool Handled { get; set; }
        private readonly H5SupportSDK _h5SupportSdk; 
        private readonly JsFunction _jsFunctionCallback;

        public static H5SdkApi MakeH5SdkApi(H5SupportSDK h5SupportSdk, JsFunction jsFunction)
        {
           return new H5SdkApi(h5SupportSdk, jsFunction);
        }
        
        private H5SdkApi(H5SupportSDK h5SupportSdk, JsFunction jsFunctionCallback)
        {
            _h5SupportSdk = h5SupportSdk;
            _jsFunctionCallback = jsFunctionCallback;
        }
        
        public void Finish(Responses.InvokeResponse response = null)
        {
            Handled = true;
            // Without an owning SDK the call is still marked handled, but nothing reaches script.
            _h5SupportSdk?.OnExecuteFinish(_jsFunctionCallback, response);
        }

        public void Error(int errorCode, string errorMessage = "", string errorDetail = "")
        {
            Handled = true;
            _h5SupportSdk?.OnExecuteError(_jsFunctionCallback, errorCode, errorMessage, errorDetail);
        }
        
        public void Cancel(int errorCode, string errorMessage = "", string errorDetail = "")
        {
            Handled = true;
            _h5SupportSdk?.OnExecuteCanceled(_jsFunctionCallback, errorCode, errorMessage, errorDetail);
        }
    }
}
