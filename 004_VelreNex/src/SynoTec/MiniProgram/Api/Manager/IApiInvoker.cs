/*
 * Contract for the object bound to one web view host that recognizes and runs mini program API
 * calls given as a URI or a string. It keeps per-instance state such as extension type, internal
 * ID, mode, parent control and listeners. It also stores callback names for layout, notice, ad,
 * local message, SEI, native offset and card package events. Two Initialize overloads accept a
 * Window or a UserControl host together with the IJsInvoker that runs script. Most event groups
 * pair a register call with an Is check, an Off removal and, for some, an Invoke trigger.
 */
using System; 
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Controls;
using SynoTec.MiniProgram.Api.Authorize;
using SynoTec.MiniProgram.Api.Message;
using SynoTec.MiniProgram.Layout;
using SynoTec.MiniProgram.Ext;
using SynoTec.MiniProgram.Api.Message.Dev.Handler;
using SynoTec.MiniProgram.Api.Model;

namespace SynoTec.MiniProgram.Api.Manager
{
    internal interface IApiInvoker
    {
        void Initialize(Window webViewWindow, IJsInvoker jsInvoker);
        void Initialize(UserControl webViewWindow, IJsInvoker jsInvoker);

        bool IsApiCall(Uri apiUri);
        bool InvokeApi(Uri apiUri);

        bool InvokeApiEx(String apiUri);

        void PushMessage(TopicMessage message);

        void CleanUp();

        IUserAuthorization GetUserAuthorization();

        MidExtQuery.ExtMain GetExtMain();

        ExtMainTypeInfo GetExtMainTypeInfo();

        void SetCurExtType(String extType);

        String GetCurExtType();

        void SetInternalID(long internalId);

        long GetInternalID();

        /// 设置是否监听Layout改变。
        /// @param bListen Layout的大小发生改变的时候，是否触发onLayoutChange回调
        /// @param cbName onLayoutChange的回调函数名。
        void SetListenLayoutChange(bool bListen, String cbName);

        bool IsListenLayoutChange();

        String LayoutChangeCbName();

        object GetWebViewCtrl();

        void SetParentCtrl(LayoutMangerCtrl parentCtrl);

        /// <summary>
        /// Local messages pair an event name with a callback name, and SendLocalMessage passes a
        /// message string for an event.
        /// </summary>
        void OnLocalMessage(String Event, String LocalMessageCallback);

        void OffLocalMessage(String Event);

        void SendLocalMessage(String Event, String message);

        LayoutMangerCtrl GetParentCtrl();

        /// <summary>
        /// Listeners are untyped objects; adding and removing report the outcome as a bool.
        /// </summary>
        bool AddListener(object listener);

        bool RemoveListener(object listener);

        void CleanListener();

        void setMode(String model);

        String GetMode();
         
        bool IsNoticeMode();

        void ListenNoticeShow(bool bListen, String cbName);

        bool IsListenNoticeShow();

        void ListenNoticeHide(bool bListen, String cbName);

        bool IsListenNoticeHide();

        String GetNoticeShowCbName();
        String GetNoticeHideCbName();

        /// <summary>
        /// The ad lookups take an instance id, while CreateAd takes a guid, a unit id, an action,
        /// URLs and a lot code.
        /// </summary>
        void CreateAd(String guid, String adUnitId, String action, String adUrls, String lotcode);
        bool IsExitsAdInstanceId(String instanceId);
        String getAdUrls(String instanceId);
        String getLotcode(String instanceId);

        void ListenAdMessage(bool bListen, String cbName);

        bool IsListenAdMessage();

        String GetAdMessageCbName();

        /// <summary>
        /// SEI callbacks are registered, checked, removed and triggered per port number.
        /// </summary>
        bool IsRegSeiContentChange(int port);
        void OnSeiContentChange(int port, String SeiChangeCallback);
        void OffSeiContentChange(int port);
        void InvokeSeiContentChange(int port, String SeiContent);
        /// <summary>
        /// Native component offset callbacks are keyed by a string instead, and triggered with a
        /// list of offsets.
        /// </summary>
        bool IsOnNativeCompOffsetChange(String key);
        void OnNativeCompOffsetChange(String key, String NativeChangeCallback);
        void OffNativeCompOffsetChange(String key);
        void InvokeNativeCompOffsetChange(String key,System.Collections.ArrayList nativeOffsetList);

        /// <summary>
        /// Card package updates use one callback with no key, triggered with a list of packages.
        /// </summary>
        bool IsOnUserCardPackageUpdate();
        void OnUserCardPackageUpdate(string callback);
        void OffOnUserCardPackageUpdate();
        void InvokeUserCardPackageUpdate(System.Collections.ArrayList packageList);
    }
}
