using System;
using System.Linq;
using VelreNex.Applet;
using VelreNex.NORRORIA;
using VelreNex.NORRORIA.SecPack;
using Wup;

namespace SynoTec.Model
{
    /// <summary>
    /// The signalling the main client relays: answers to the requests made through it
    /// (kSecPackTypeNet, a NetRsp) and the pushes of the groups it joined (OnSignalled).
    /// </summary>
    public class SignalProxy
    {
        private static readonly Lazy<SignalProxy> lazyInstance = new Lazy<SignalProxy>(() => new SignalProxy());
        public static SignalProxy Instance => lazyInstance.Value;

        public event Action<NetRsp> NetRspReceived;
        public event Action<OnSignalled> Signalled;

        public void DoRsp(ref PrimaryProtocol protocol)
        {
            if (protocol == null || protocol.sSecPck != typeof(NetRsp).ToString())
                return;
            var rsp = WupHelper.ByteToResp<NetRsp>(protocol.vData.ToArray());
            if (rsp == null)
                return;
            LogHelper.LogDebug($"NetRsp reqId:{rsp.iReqId} succeed:{rsp.iSucceed} ret:{rsp.iRetCode}");
            NetRspReceived?.Invoke(rsp);
        }

        public void OnSignalled(OnSignalled signal)
        {
            if (signal == null)
                return;
            Signalled?.Invoke(signal);
        }
    }
}
