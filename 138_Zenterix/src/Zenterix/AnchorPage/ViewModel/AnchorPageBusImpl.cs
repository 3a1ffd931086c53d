/*
 * Implements IMsgBus by holding a settable five-argument callback and by returning five message
 * types as namespace-qualified type-name strings.
 */
using System;
using System.Collections.Generic;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using BelvaTra.Login;
using BelvaTra.MsgBus;
namespace Zenterix.AnchorPage.ViewModel
{
    class AnchorPageBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            // A new list is built on every call, so a caller that changes the returned list
            // affects nothing here.
            return new List<string>()
            {
                typeof(LoginStateChangeNotcie).ToString(),
                typeof(ChatToUser).ToString(),
                typeof(SecDownloadRsp).ToString(),
                typeof(SecDownloadProgress).ToString(),
                typeof(SubscribeReq).ToString(),
            };
        }
    }
}
