/*
 * Tracks the popup sub-views that mini-program extensions open, and forwards create, destroy, hide
 * and show requests to the shared MiniProgramImpl instance. Popups are grouped by a key built by
 * joining the invoker's extension UUID and its current extension type. Inside each group they are
 * stored by their internal ID. Each request method reports its outcome through OnExecuteFinish or
 * OnExecuteError, and any exception is caught and turned into an InternalFailure error. When the
 * API manager removes an invoker, every popup still recorded for it is stopped and freed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zenterix.MiniProgram.Api.ClientApi.Parameters;
using Zenterix.MiniProgram.Api.Manager;
using Zenterix.MiniProgram.Api.Model;
using Zenterix.MiniProgram.Ext;
using Zenterix.MiniProgram.Layout;
using Zenterix.MiniProgram.Util;
using Newtonsoft.Json.Linq;

namespace Zenterix.MiniProgram.Api.ClientApi
{

    /// <summary>
    /// Client API whose methods are reached through ClientBaseApi with an ApiProperty naming the
    /// calling invoker and a parsed parameter object.
    /// </summary>
    class PopupViewApi : ClientBaseApi
    {
        /// <summary>
        /// Maps each extension key to that extension's open popups, keyed by the internal ID that
        /// createSubView returns to the caller.
        /// </summary>
        private Dictionary<string, Dictionary<long, MiniProgramHostCtrl>> _popupView = new Dictionary<string, Dictionary<long, MiniProgramHostCtrl>>();

        public PopupViewApi()
        {

        }

        /// <summary>
        /// Subscribes to invoker removal before base initialization so that popups can be released
        /// when their owning extension goes away.
        /// </summary>
        public override bool Initialize(IApiManager apiManager)
        {
            apiManager.AddRemoveApiInvokerEvent(removeApiInvokerEvent);
            return base.Initialize(apiManager);
        }

        /// <summary>
        /// Unsubscribes the handler added in Initialize, using the ApiManager kept by the base
        /// class.
        /// </summary>
        ~PopupViewApi()
        {
            ApiManager.SubRemoveApiInvokerEvent(removeApiInvokerEvent);
        }

        public void createSubView(ApiProperty apiProperty, CreateSubViewParam popupParam)
        {
            try
            {
                // The JSON must be an object, or Parse throws and the catch reports a failure;
                // each top-level property becomes "key=value&" with the value UTF-8 URL-encoded,
                // so {"a":"x y","b":1} gives "a=x+y&b=1&", including the trailing ampersand.
                JObject param = JObject.Parse(popupParam.param.ToString());
                string sendData = "";
                foreach (var item in param)
                {
                    string param1 = System.Web.HttpUtility.UrlEncode(item.Value.ToString(), Encoding.UTF8);
                    sendData += item.Key + "=" + param1 + "&";
                }

                // The endpoint config is built from the invoker's extension info before the popup
                // program is created with that same info.
                ExtEndPointConfig.MakeConfigFrom(apiProperty?.ApiInvoker?.GetExtMainTypeInfo());
                ExtMainTypeInfo ext = apiProperty?.ApiInvoker?.GetExtMainTypeInfo() ?? null;
                var popupcontrol = MiniProgramImpl.TheInstance.CreatePopupViewProgram(ext, popupParam.popupContainer, popupParam.level, popupParam.weight, sendData);
                string key = apiProperty.ExtMain.extUuid + apiProperty.ApiInvoker.GetCurExtType();
                // Creates the group on first use, so several popups from one extension share a
                // single inner dictionary.
                if (!_popupView.ContainsKey(key) || _popupView[key] == null)
                {
                    _popupView.Add(key, new Dictionary<long, MiniProgramHostCtrl>());
                }

                var id = popupcontrol.GetInternalID();
                // If the internal ID is already in the group, Add throws and the caller receives
                // an error instead of the ID.
                _popupView[key].Add(popupcontrol.GetInternalID(), popupcontrol);
                // The ID goes back as a decimal string, which destroySubView, hideSubView and
                // showSubView parse again.
                OnExecuteFinish(apiProperty, id.ToString());
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"创建弹窗失败！exception=>{e}");
            }
        }

        public void destroySubView(ApiProperty apiProperty, PopupParam popupParam)
        {
            try
            {
                string key = apiProperty.ExtMain.extUuid + apiProperty.ApiInvoker.GetCurExtType();
                if (!_popupView.ContainsKey(key) || _popupView[key] == null)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"释放弹窗失败！exception=>弹窗不存在");
                    return;
                }

                // A non-numeric popupId makes Parse throw, and the catch reports it as a failure.
                long popupId = long.Parse(popupParam.popupId);
                if (!_popupView[key].ContainsKey(popupId))
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"释放弹窗失败！exception=>弹窗不存在");
                    return;
                }

                // The view is freed through MiniProgramImpl first, and only then is the entry
                // dropped from the group.
                MiniProgramImpl.TheInstance.StopAndFreeView(popupId);
                _popupView[key][popupId] = null;
                _popupView[key].Remove(popupId);
                OnExecuteFinish(apiProperty, null);
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"释放弹窗失败！exception=>{e}");
            }
        }

        public void hideSubView(ApiProperty apiProperty, PopupParam popupParam)
        {
            try
            {
                string key = apiProperty.ExtMain.extUuid + apiProperty.ApiInvoker.GetCurExtType();
                if (!_popupView.ContainsKey(key) || _popupView[key] == null)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"隐藏弹窗失败！exception=>弹窗不存在");
                    return;
                }

                // The ID is parsed as unsigned, so a negative or too-large value throws; when it
                // is valid it widens to long for the lookup.
                uint popupId = uint.Parse(popupParam.popupId);
                if (!_popupView[key].ContainsKey(popupId))
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"隐藏弹窗失败！exception=>弹窗不存在");
                    return;
                }

                // Hiding keeps the entry, so showSubView can reveal the same popup again.
                _popupView[key][popupId].SetVisable(false);
                OnExecuteFinish(apiProperty, null);
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"隐藏弹窗失败！exception=>{e}");
            }
        }

        public void showSubView(ApiProperty apiProperty, PopupParam popupParam)
        {
            try
            {
                string key = apiProperty.ExtMain.extUuid + apiProperty.ApiInvoker.GetCurExtType();
                if (!_popupView.ContainsKey(key) || _popupView[key] == null)
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"显示弹窗失败！exception=>弹窗不存在");
                    return;
                }

                uint popupId = uint.Parse(popupParam.popupId);
                if (!_popupView[key].ContainsKey(popupId))
                {
                    OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"显示弹窗失败！exception=>弹窗不存在");
                    return;
                }

                _popupView[key][popupId].SetVisable(true);
                OnExecuteFinish(apiProperty, null);
            }
            catch (Exception e)
            {
                OnExecuteError(apiProperty, ApiErrorCode.InternalFailure, $"显示弹窗失败！exception=>{e}");
            }
        }

        /// <summary>
        /// Runs when the API manager removes an invoker: it frees every popup in that invoker's
        /// group, then deletes the group, so later calls for this key report that the popup does
        /// not exist.
        /// </summary>
        public void removeApiInvokerEvent(object sender, IApiInvoker apiinvoker)
        {
            string key= apiinvoker.GetExtMain().extUuid + apiinvoker.GetCurExtType();

            if (_popupView.ContainsKey(key) && _popupView[key]!=null)
            {
                foreach (var item in _popupView[key])
                {
                    MiniProgramImpl.TheInstance.StopAndFreeView(item.Key);
                }

                // The group is cleared only after the loop has finished, because enumeration must
                // not overlap modification.
                _popupView[key]?.Clear();
                _popupView.Remove(key);
            }
        }
    }
}
