/*
 * Serves as a per-call reply handle that binds one script callback to the SDK dispatcher that
 * received the call. Finish, Error and Cancel each set Handled and then hand the result and that
 * callback to the dispatcher, so API methods never touch the callback directly.
 */
using BelvaTra.WebViewProxy.H5SDK.Responses;

namespace BelvaTra.WebViewProxy.H5SDK
{
    public class H5SdkApi
    {
        /// <summary>
        /// Becomes true once Finish, Error or Cancel has run, and nothing here resets it.
        /// </summary>
        public bool Handled { get; set; }


        private readonly H5SupportSDK _h5SupportSdk;
        private readonly Zenterix.IPC.WebView.Js.JsFunction _jsFunctionCallback;

        /// <summary>
        /// The factory is the only way to get a handle, because the constructor is private.
        /// </summary>
        public static H5SdkApi MakeH5SdkApi(H5SupportSDK h5SupportSdk, Zenterix.IPC.WebView.Js.JsFunction jsFunction)
        {
            return new H5SdkApi(h5SupportSdk, jsFunction);
        }

        private H5SdkApi(H5SupportSDK h5SupportSdk, Zenterix.IPC.WebView.Js.JsFunction jsFunctionCallback)
        {
            _h5SupportSdk = h5SupportSdk;
            _jsFunctionCallback = jsFunctionCallback;
        }

        #region 调用者请求的执行结果

        /// <summary>
        /// 执行成功, 携带结果数据
        /// </summary>
        /// <param name="response"></param>
        public void Finish(InvokeResponse response = null)
        {
            Handled = true;
            // With a null dispatcher, Handled still becomes true but no reply reaches the page. A
            // call with no argument sends success with null data.
            _h5SupportSdk?.OnExecuteFinish(_jsFunctionCallback, response);
        }

        /// <summary>
        /// 执行失败
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        /// <param name="errorDetail"></param>
        public void Error(int errorCode, string errorMessage = "", string errorDetail = "")
        {
            Handled = true;
            // Forwards the same way as Finish, but the dispatcher gets an error code and two texts
            // that default to empty strings.
            _h5SupportSdk?.OnExecuteError(_jsFunctionCallback, errorCode, errorMessage, errorDetail);
        }

        /// <summary>
        /// 用户取消请求的权限
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="errorMessage"></param>
        /// <param name="errorDetail"></param>
        public void Cancel(int errorCode, string errorMessage = "", string errorDetail = "")
        {
            Handled = true;
            // Goes to OnExecuteCanceled rather than OnExecuteError, with the same argument shape.
            _h5SupportSdk?.OnExecuteCanceled(_jsFunctionCallback, errorCode, errorMessage, errorDetail);
        }

        #endregion
    }
}
