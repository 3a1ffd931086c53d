/*
 * Reply handle for one call: H5SupportSDK creates one for each script call and hands it to the
 * target method. That method answers through Finish, Error or Cancel, each of which forwards the
 * stored callback back to H5SupportSDK.
 */
using Zenterix.IPC.WebView.Js;
using Zenterix.UiComponent.H5SDK.Responses;

namespace Zenterix.UiComponent.H5SDK
{
    public class H5SdkApi
    {
        private readonly H5SupportSDK _h5SupportSdk;
        private readonly JsFunction _jsFunctionCallback;

        public bool Handled { get; set; }

        public static H5SdkApi MakeH5SdkApi(H5SupportSDK h5SupportSdk, JsFunction jsFunction)
        {
            return new H5SdkApi(h5SupportSdk, jsFunction);
        }

        private H5SdkApi(H5SupportSDK h5SupportSdk, JsFunction jsFunctionCallback)
        {
            _h5SupportSdk = h5SupportSdk;
            _jsFunctionCallback = jsFunctionCallback;
        }

        public void Finish(InvokeResponse response = null)
        {
            // Handled is set before the reply is sent. InvokeApi reads it after the method returns
            // to decide whether it still has to send a default ok reply.
            Handled = true;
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
