/*
 * Asks the server whether a stream needs mute detection and, if so, joins the broadcast group
 * named in the reply. RequestSensitiveMuteConfig sends the request and GetCommonConfigAction
 * handles the reply. The joined group is tracked in _currMuteGruopId, so there is at most one
 * group at a time. UnRegisterSensitiveMute leaves that group and clears the field.
 */
using Zenterix.HomePage.Model;
using Zenterix.HomePage.ViewModel;
using QuaneRex;
using BelvaTra;
using BelvaTra.Component.Player;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Management;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Timers;
using Wup;

namespace Zenterix.HomePage.VideoFunc
{
    partial class ProcessManager
    {
        /// <summary>
        /// 当前注册的静音广播组
        /// </summary>
        private string _currMuteGruopId = "";

        /// <summary>
        /// 静音配置请求：按流名询问是否需要静音检测
        /// </summary>
        private void RequestSensitiveMuteConfig(StreamInfo streamInfo)
        {
            // The config is looked up by the "voice_mute" business key, the stream's lPid and its
            // stream name.
            var req = new ZENTERIX.GetCommonConfigReq()
            {
                buss = "voice_mute",
                uid = streamInfo.lPid,
                streamName = streamInfo.sStreamName
            };

            BelvaTra.Net.TafReq tafReq = new BelvaTra.Net.TafReq()
            {
                reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetCommonConfigReq>(req, "mediaui", "getCommonConfig"),
            };

            // The handler is attached before the request is sent, so the reply is routed to
            // GetCommonConfigAction.
            tafReq.OnCallRsp += GetCommonConfigAction;
            NetService.Instance.Req(tafReq);
            LogHelper.LogInfo($"GetCommonConfigReq is send. sStreamName: {streamInfo.sStreamName}");
        }

        /// <summary>
        /// 静音配置回调，需要静音时注册对应的广播组
        /// </summary>
        /// <param name="obj"></param>
        private void GetCommonConfigAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // A failed call, a nonzero retCode or an empty packet all end here, and the
                // current group registration stays as it is.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    LogHelper.LogInfo("GetCommonConfigRsp is received. TafRsp is null");
                    return;
                }

                var configRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCommonConfigRsp>(obj.rspPack);
                if (configRsp != null && configRsp.ret == 0)
                {
                    // If deserialization throws, the empty catch swallows it and no group change
                    // happens. A reply with need_mute other than 1 also leaves any existing group
                    // in place.
                    var muteSetting = JsonSerializer.Deserialize<SensitiveMuteSetting>(configRsp.configJson);
                    if (muteSetting.need_mute == 1)
                    {
                        string groupId = "";
                        groupId = muteSetting.broad_cast_group;
                        LogHelper.LogInfo($"GetCommonConfigRsp is received. broad_cast_group is {groupId}");
                        // If the new id matches the current one, nothing happens. For example,
                        // with current "A", a reply of "A" is skipped, while a reply of "B" leaves
                        // "A" and joins "B".
                        if (_currMuteGruopId != groupId)
                        {
                            // The old group is left even when the new id is empty, so that reply
                            // only clears the registration.
                            UnRegisterSensitiveMute();
                            if (!string.IsNullOrEmpty(groupId))
                            {
                                NetService.Instance.RegGlobalGroup(groupId, true, null);
                                _currMuteGruopId = groupId;
                                LogHelper.LogInfo($"GetCommonConfigRsp is received. RegGlobalGroup broad_cast_group {groupId}");
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 退出当前注册的静音广播组
        /// </summary>
        public void UnRegisterSensitiveMute()
        {
            try
            {
                if (!string.IsNullOrEmpty(_currMuteGruopId))
                {
                    NetService.Instance.RegGlobalGroup(_currMuteGruopId, false, null);
                    LogHelper.LogInfo($"Exit RegGlobalGroup {_currMuteGruopId}");
                    _currMuteGruopId = "";
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
