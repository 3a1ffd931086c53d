using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace BelvaTra.WSAgent
{
    /// <summary>The bus end of WsMarsUpdateHelper: it waits for the download service's answers.</summary>
    class WsMarsBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> AllRegisters()
        {
            return new List<string> { typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString() };
        }
    }
}
