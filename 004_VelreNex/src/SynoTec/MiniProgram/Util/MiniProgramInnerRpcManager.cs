/*
 * Runs embedded mini program views and tracks their H5 popup windows. CreateAndRunView takes a
 * pooled or new MiniProgramHostRpcCtrl and registers it in MiniProgramImpl and in two local maps,
 * one keyed by internal id and one by inner guid. It then starts the view. StopAndFreeView,
 * CloseInner and CleanUp undo that registration and hand controls back to the shared
 * MiniProgramResourceManger pool. RouteRpcMsg, SendEvent and SendLocalMessage find live controls
 * through those maps. The IH5PopupWinManager callbacks keep a per-extension map of popup windows
 * by popup name.
 */
using SynoTec.MiniProgram.Api.Manager;
using SynoTec.MiniProgram.Api.Message;
using SynoTec.MiniProgram.Api.Model;
using SynoTec.MiniProgram.Ext;
using SynoTec.MiniProgram.Layout;
using SynoTec.MiniProgram.ViewModel;
using SynoTec.MsgBus;
using BelvaTra.UI;
using VelreNex.Applet;
using MidExtQuery;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Wup;

namespace SynoTec.MiniProgram.Util
{
    class MiniProgramInnerRpcManager : IH5PopupWinManager
    {
        private const string PC_DEFAULT_ENDPOINT_TYPE = "pc_inner";

        /// <summary>
        /// Keyed by each control's internal id, holding the same controls as _mRunningApps; both
        /// maps are filled and emptied together.
        /// </summary>
        private Dictionary<long, MiniProgramHostRpcCtrl> _userCtrlDict = new Dictionary<long, MiniProgramHostRpcCtrl>();
        private List<MiniProgramHostRpcCtrl> _freePool = new List<MiniProgramHostRpcCtrl>();

        private readonly IDictionary<string, MiniProgramHostRpcCtrl> _mRunningApps = new Dictionary<string, MiniProgramHostRpcCtrl>();
        /// <summary>
        /// Outer key is the extension uuid and inner key is the popup name, so each extension can
        /// have only one popup per name.
        /// </summary>
        private readonly Dictionary<String, Dictionary<string, MiniProgramHostWnd>> _mRunningH5Popup = new Dictionary<string, Dictionary<string, MiniProgramHostWnd>>();

        public MiniProgramInnerRpcManager()
        {
        }

        private long GetNewViewId()
        {
            return MiniProgramResourceManger.Instance.GetNewViewId();
        }

        private MiniProgramHostRpcCtrl GetFreeView()
        {
            return MiniProgramResourceManger.Instance.GetFreeView();
        }

        /// <summary>
        /// Returns null when CefSharp is required but disabled, or when any step throws; the
        /// failure is only logged.
        /// </summary>
        public MiniProgramHostRpcCtrl CreateAndRunView(ExtMainTypeInfo extMainType, string innerGuid, string urlParam = "")
        {
            try
            {
                LogHelper.LogInfo("CreateNewView Begin uuid:" + extMainType.ExtMain.extUuid + ", type:" + extMainType.ExtType + " ");

                string techType = extMainType.ExtEndpoint.extTechType;
                // Upper-casing makes the substring checks case-insensitive, so "mini_game_h5_x"
                // also needs CefSharp.
                techType = techType.ToUpper();
                if ((techType.IndexOf("MINI_GAME_H5") != -1 || techType.IndexOf("MINI_GAME_RN") != -1 ||
                    (extMainType.ExtEndpoint.typeAuthority.customParam.ContainsKey("isLoadByPCMiniblink") &&
                    extMainType.ExtEndpoint.typeAuthority.customParam["isLoadByPCMiniblink"] == "2")
                    ) && !CenterInfo.Instance.bEnableCefSharp)
                {
                    LogHelper.LogInfo("CreateNewView uuid:" + extMainType.ExtMain.extUuid + " Fail Need CefSharp");
                    return null;
                }

                // A reused control is re-initialized with ResetDate and a fresh view id; only
                // newly built controls get this manager set as their popup manager.
                MiniProgramHostRpcCtrl newRpcCtrl = GetFreeView();
                if (newRpcCtrl != null)
                {
                    newRpcCtrl.ResetDate(extMainType, GetNewViewId(), innerGuid, urlParam);
                }
                else
                {
                    newRpcCtrl = new MiniProgramHostRpcCtrl(extMainType, GetNewViewId(), innerGuid, urlParam);
                    newRpcCtrl.ViewModel.H5PopupWinMgr = this;
                }
                MiniProgramImpl.TheInstance.InsertRpcCtrl(newRpcCtrl.GetInternalID(), newRpcCtrl);

                // Dictionary.Add throws on a duplicate key, so reusing an inner guid that is still
                // running ends in the catch below and a null return.
                _userCtrlDict.Add(newRpcCtrl.GetInternalID(), newRpcCtrl);
                _mRunningApps.Add(innerGuid, newRpcCtrl);
                // Starting comes last, once the control can already be found by id and by guid for
                // routing and cleanup.
                newRpcCtrl.DoStart("", "");
                return newRpcCtrl;
            }
            catch (Exception exception)
            {
                LogHelper.LogError($@"CreateNewView(inner) Notify Failed! uuid=>{ extMainType.ExtMain.extUuid}, innerGuid=>{ innerGuid}, exception=>{ exception}");
            }
            return null;
        }

        /// <summary>
        /// Ids that are not registered are ignored. The inner guid is read from the control before
        /// it is removed from _userCtrlDict, so both maps stay in step.
        /// </summary>
        public void StopAndFreeView(long id)
        {
            if (_userCtrlDict.ContainsKey(id))
            {
                _userCtrlDict[id].DoStop();
                MiniProgramImpl.TheInstance.RemoveRpcCtrl(_userCtrlDict[id].GetInternalID());
                // The stopped control goes into the shared free pool, where a later
                // CreateAndRunView can pick it up through GetFreeView.
                MiniProgramResourceManger.Instance.InsertFreeRpcCtrl(_userCtrlDict[id]);
                _mRunningApps.Remove(_userCtrlDict[id].GetInnerGuid());
                _userCtrlDict.Remove(id);
            }
        }

        public void CloseInner(string innerGuid)
        {
            // The work is queued on the UI thread and runs later, so the view may still be running
            // when this call returns.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    foreach (var item in _mRunningApps)
                    {
                        if (item.Key != innerGuid) continue;
                        // StopAndFreeView removes this entry from _mRunningApps, so the loop must
                        // break at once; continuing to enumerate a changed dictionary would throw.
                        StopAndFreeView(item.Value.GetInternalID());
                        break;
                    }
                }
                catch
                {

                }
            });
        }

        public void CleanUp()
        {
            // Runs asynchronously on the UI thread like CloseInner, and any exception is
            // swallowed.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    foreach (var item in _mRunningApps)
                    {
                        item.Value.DoStop();
                        MiniProgramImpl.TheInstance.RemoveRpcCtrl(item.Value.GetInternalID());
                        MiniProgramResourceManger.Instance.InsertFreeRpcCtrl(item.Value);
                    }
                    // Both maps are cleared only after the loop, because removing entries inside
                    // the foreach would break the enumeration.
                    _userCtrlDict.Clear();
                    _mRunningApps.Clear();
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Calls act once for each registered control whose extension uuid matches and that reports
        /// it is started, so several instances of one extension each receive it. A null act does
        /// nothing.
        /// </summary>
        public void SendEvent(string extUuid, Action<IApiInvoker> act)
        {
            try
            {
                foreach (var item in _userCtrlDict)
                {
                    if (item.Value.CurrentExtMain.extUuid == extUuid)
                    {
                        if (item.Value.IsStaring() && act != null)
                        {
                            act.Invoke(item.Value.ViewModel.ApiInvoker);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($@"Send Event Failed! exception=>{ e}");
            }
        }

        /// <summary>
        /// Messages for unknown internal ids are dropped. Each handled type decodes vData into its
        /// event argument type and passes it to the matching control method. Type values outside 7
        /// to 13 are ignored.
        /// </summary>
        public void RouteRpcMsg(RpcControlMsg rpcMsg)
        {
            if (!_userCtrlDict.ContainsKey(rpcMsg.lInternalId))
                return;

            MiniProgramHostRpcCtrl curHostviewCtrl = _userCtrlDict[rpcMsg.lInternalId];
            if (curHostviewCtrl == null) return;

            switch (rpcMsg.iMsgType)
            {
                case 7:
                    {
                        ResizeEventArgs resp = WupHelper.ByteToResp<ResizeEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendResizeEvent(resp);
                    }
                    break;
                case 8:
                    {
                        RpcMouseEventArgs resp = WupHelper.ByteToResp<RpcMouseEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendMouseEvent(resp);
                    }
                    break;
                case 9:
                    {
                        RpcMouseWheelEventArgs resp = WupHelper.ByteToResp<RpcMouseWheelEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendMouseWheelEvent(resp);
                    }
                    break;
                case 10:
                    {
                        RpcKeyEventArgs resp = WupHelper.ByteToResp<RpcKeyEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendKeyDownEvent(resp);
                    }
                    break;
                case 11:
                    {
                        RpcKeyEventArgs resp = WupHelper.ByteToResp<RpcKeyEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendKeyUpEvent(resp);
                    }
                    break;
                case 12:
                    {
                        KeyPressEventArgs resp = WupHelper.ByteToResp<KeyPressEventArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.SendKeyPressEvent(resp);
                    }
                    break;
                case 13:
                    {
                        OnLayoutChangeArgs resp = WupHelper.ByteToResp<OnLayoutChangeArgs>(rpcMsg.vData.ToArray());
                        curHostviewCtrl.OnLayoutChange(resp);
                    }
                    break;
            }
        }

        /// <summary>
        /// Running apps are matched by app id when sAppid is set, otherwise by extension uuid.
        /// Popups are matched by extension uuid on their own. For example, a message carrying both
        /// an app id and a uuid reaches apps by author app id and popups by uuid.
        /// </summary>
        public void SendLocalMessage(AppletSendLocalMessage msg)
        {
            try
            {
                if (!string.IsNullOrEmpty(msg.sAppid))
                {
                    foreach (var item in _mRunningApps)
                    {
                        // Controls whose view model, invoker or extension info is null are skipped
                        // through the null-conditional chain.
                        ExtMain extMain = item.Value.ViewModel?.ApiInvoker?.GetExtMain();
                        if (extMain != null && extMain.authorAppId == msg.sAppid)
                        {
                            item.Value.ViewModel?.ApiInvoker?.SendLocalMessage(msg.sEvent, msg.sMessage);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(msg.sExtUuid))
                {
                    foreach (var item in _mRunningApps)
                    {
                        ExtMain extMain = item.Value.ViewModel?.ApiInvoker?.GetExtMain();
                        if (extMain != null && extMain.extUuid == msg.sExtUuid)
                        {
                            item.Value.ViewModel?.ApiInvoker?.SendLocalMessage(msg.sEvent, msg.sMessage);
                        }
                    }
                }

                // h5弹窗消息
                if (!string.IsNullOrEmpty(msg.sExtUuid) && _mRunningH5Popup.ContainsKey(msg.sExtUuid))
                {
                    foreach (var item in _mRunningH5Popup[msg.sExtUuid])
                    {
                        item.Value.ViewModel?.ApiInvoker?.SendLocalMessage(msg.sEvent, msg.sMessage);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true only when a popup with the same name is already registered for the
        /// extension. In that case it restores the window to normal state and pushes an "activated"
        /// topic carrying args. Otherwise, or on any exception, it returns false.
        /// </summary>
        public bool TryActiveExistH5Popup(string sExtId, H5PopupPara args)
        {
            try
            {
                if (_mRunningH5Popup.ContainsKey(sExtId) && _mRunningH5Popup[sExtId].ContainsKey(args.name))
                {
                    var popupW = _mRunningH5Popup[sExtId][args.name];
                    popupW.WindowState = WindowState.Normal;
                    popupW.ViewModel?.ApiInvoker?.PushMessage(new TopicMessage()
                    {
                        topic = "activated",
                        msg = args
                    });
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Registers a finished popup under its extension uuid and popup name. When the name is
        /// already taken, the first window registered keeps the slot and this one is not tracked.
        /// </summary>
        public void OnCreateH5PopupFinsih(MiniProgramHostWnd h5Popup)
        {
            try
            {
                MiniProgramHostWndViewModel vm = h5Popup.ViewModel;
                if (vm == null) return;

                var ext = vm.GetExtUuid();
                var popName = vm.H5PopupParam.name;
                if (!_mRunningH5Popup.ContainsKey(ext))
                {
                    _mRunningH5Popup.Add(ext, new Dictionary<string, MiniProgramHostWnd>());
                }
                Dictionary<string, MiniProgramHostWnd> extDic = _mRunningH5Popup[ext];
                if (!extDic.ContainsKey(popName))
                {
                    extDic.Add(popName, h5Popup);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removing the last popup of an extension leaves its empty inner dictionary in place;
        /// unknown ids or names are ignored.
        /// </summary>
        public void OnH5PopupDestroy(string sExtId, string sPopupName)
        {
            try
            {
                if (!_mRunningH5Popup.ContainsKey(sExtId)) return;
                var dic = _mRunningH5Popup[sExtId];
                if (!dic.ContainsKey(sPopupName)) return;
                dic.Remove(sPopupName);
            }
            catch
            {
            }
        }
    }
}
