/*
 * Lists the message types this module subscribes to on the message bus. AllRegisters returns the
 * full type names of nine message types. InvokeBusRecv is a settable callback slot that nothing in
 * this class calls.
 */
using BelvaTra.Login;
using BelvaTra.MsgBus;
using PriviZa;
using PriviZa.Rsp;
using VelreNex.Applet;
using VelreNex.WelriVo;
using VelreNex.HYShader;
using VelreNex.DradaLix;
using System;
using System.Collections.Generic;

namespace CalroLia
{
    public class BusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            // Type.ToString gives the namespace-qualified name, the same key form
            // PluginImpl.SetBusData uses to find the BeginLiving payload.
            List<string> list = new List<string>
            {
                typeof(LoginStateChangeNotcie).ToString(),
                typeof(BeginLiving).ToString(),
                typeof(GrayFilterNotice).ToString(),
                typeof(LeaveRoom).ToString(),
                typeof(GetNextVedioReq).ToString(),
                typeof(InitBoxInfo).ToString(),
                typeof(AdvertiseTrBoxTaskMsg).ToString(),
                typeof(AdvertiseTrBoxVideoMsg).ToString(),
                typeof(OpenWXGameState).ToString()
            };
            return list;
        }
    }
}
