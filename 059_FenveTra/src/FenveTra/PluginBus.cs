using System;
using System.Collections.Generic;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.HYShader;
using Wup;

namespace FenveTra
{
    /// <summary>
    /// Puts the plug-in's BusImpl on the bus. The view model (096's) takes the ad and game notices itself;
    /// here the grey state and the login changes reach the popup and its entrance.
    /// </summary>
    static class PluginBus
    {
        private static BusImpl _busImpl;

        public static void Init()
        {
            if (_busImpl == null)
            {
                _busImpl = new BusImpl();
                _busImpl.InvokeBusRecv = OnBusRecvMsg;
                MsgService.Register(_busImpl);
            }
        }

        private static void OnBusRecvMsg(string uri, List<byte> data, IMsgBus sender, bool bcross,
            Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(GrayFilterNotice).ToString())
                {
                    var msg = WupHelper.ByteToResp<GrayFilterNotice>(data.ToArray());
                    GrayFilterManager.Instance.SetWelfareCenterActGrayFilter(msg != null && msg.GrayFilterLevel > 2);
                }
                else if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    WelfareVm.Instance.CheckLoginState();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
