using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Login;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// Bridges the framework message bus to the page through InvokeBusRecv.
    /// </summary>
    public class MsgBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        /// <summary>
        /// The notices IxraNiaVM handles: page refresh, login state change and the web view ready.
        /// </summary>
        public List<string> AllRegisters()
        {
            return new List<string>()
            {
                typeof(VelreNex.SolvoVo.RefreshPage).ToString(),
                typeof(LoginStateChangeNotcie).ToString(),
                typeof(VelreNex.Applet.CefSharpInitializeReady).ToString(),
            };
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);
            }
            catch
            {
            }
        }
    }
}
