/*
 * Registers the update module on the message bus by listing the type names of the messages it
 * wants delivered. It also exposes a settable callback that takes a message name, payload bytes,
 * the source bus, a flag and extra data.
 */
using BelvaTra.MsgBus;
using VelreNex.NORRORIA.SecPack;
using System;
using System.Collections.Generic;

namespace Zenterix.Update
{
    class UpdateMsgBus : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            // Names come from Type.ToString(), which gives namespace-qualified names.
            // HYLanTaskReadyRecv is unqualified and resolves through the SecPack using directive.
            List<string> types = new List<string>
            {
                typeof(VelreNex.SolvoVo.EnterUpdate).ToString(),
                typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString(),
                typeof(VelreNex.NORRORIA.Player.UpdatePlayerRsp).ToString(),
                typeof(VelreNex.WelriVo.AppServerCfg).ToString(),
                typeof(VelreNex.NORRORIA.SecPack.P2pConfigRsp).ToString(),
                typeof(HYLanTaskReadyRecv).ToString(),//局域网下载任务 开始
                typeof(VelreNex.NORRORIA.SecPack.HYLanTaskFinished).ToString(),//局域网下载任务 成功
                typeof(VelreNex.NORRORIA.SecPack.HYLanTaskFailed).ToString(),//局域网下载任务 失败
                typeof(VelreNex.NORRORIA.SecPack.HYLanTaskProgressUpdate).ToString(),//局域网下载任务 进度
                typeof(VelreNex.NORRORIA.SecPack.HYLanSearchResource).ToString(),//局域网搜索回包
                typeof(BelvaTra.Net.WSConnectedEvent).ToString(),
                typeof(BelvaTra.Login.LoginStateNotice).ToString(),

            };

            return types;
        }
    }
}
