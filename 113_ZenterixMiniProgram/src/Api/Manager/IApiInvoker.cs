/*
 * Contract for the object between one embedded web view and the API layer. It is initialized with
 * the hosting Window or UserControl plus a script invoker, recognizes and dispatches API URIs, and
 * pushes topic messages. It also exposes the ext, its type, its parent layout control, an internal
 * id and an authorization object.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using DEV;
using Zenterix.MiniProgram.Api.Authorize;
using Zenterix.MiniProgram.Api.Message;
using Zenterix.MiniProgram.Ext;
using Zenterix.MiniProgram.Layout;
using ExtMain = ZENTERIX.ExtMain;

namespace Zenterix.MiniProgram.Api.Manager
{
    /// <summary>
    /// 每个组件有一个，在PC脚本的context类型中，每个MyCanvasCtrl有一个
    /// 每个IAPiInvoker有一个成员javascript 
    /// </summary>
    internal interface IApiInvoker
    {
        /// <summary>
        /// 当WebView的加载Preview之后将其传入进来
        /// </summary>
        /// <param name="webViewWindow"></param>
        /// <param name="jsInvoker"></param>
        void Initialize(Window webViewWindow, IJsInvoker jsInvoker);
        /// <summary>
        /// The same setup as the Window overload, for a web view hosted in a UserControl.
        /// </summary>
        void Initialize(UserControl webViewWindow, IJsInvoker jsInvoker);

        /// <summary>
        /// 判断是否是Api调用
        /// </summary>
        /// <param name="apiUri"></param>
        /// <returns></returns>
        bool IsApiCall(Uri apiUri);

        /// <summary>
        /// 调用Api
        /// </summary>
        /// <param name="apiUri"></param>
        bool InvokeApi(Uri apiUri);

        void PushMessage(TopicMessage message);
        void CleanUp();

        IUserAuthorization GetUserAuthorization();

        ExtMain GetExtMain();

        ExtMainTypeInfo GetExtMainTypeInfo();

        string GetCurExtType();
        void SetCurExtType(string extType);


        LayoutMangerCtrl GetParentCtrl();
        void SetParentCtrl(LayoutMangerCtrl parentCtrl);

        void SetInternalID(long internalId);
        long GetInternalID();
    }
}
