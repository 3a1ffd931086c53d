using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise
{
    /// <summary>
    /// The advertise module's place on the message bus: the messages its controllers and face
    /// factories handle. InvokeBusRecv gets the raw message; the older controller listens through
    /// the base handler and gets it decoded.
    /// </summary>
    public class MsgBusImpl : IMsgBus
    {
        public new Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv { get; set; }

        public List<string> vRegisters = new List<string>
        {
            typeof(VelreNex.WelriVo.AppServerCfg).ToString(),
            typeof(VelreNex.TeldaTix.AdvertiseTrackNotice).ToString(),
            typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString(),
            typeof(VelreNex.Applet.OpenWxLoginWndRsp).ToString(),
            typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
        };

        public override List<string> AllRegisters()
        {
            return vRegisters;
        }

        public void BusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            InvokeBusRecv?.Invoke(uri, data, sender, bcross, objMap);

            var recv = base.InvokeBusRecv;
            Type type = recv == null ? null : GetType().Assembly.GetType(uri);
            if (type != null && typeof(JceStruct).IsAssignableFrom(type))
            {
                var jce = (JceStruct)Activator.CreateInstance(type);
                WupHelper.ReadJceStruct(jce, data);
                recv(jce, sender);
            }
        }
    }
}
