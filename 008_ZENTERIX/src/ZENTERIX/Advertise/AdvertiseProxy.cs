using System;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using SelmeNia.CrossAdvertise;
using Wup;
using Wup.Jce;

namespace Zenterix.Advertise
{
    /// <summary>
    /// Channels of the ad messages sent to the room processes.
    /// </summary>
    public enum NotifyType
    {
        VMAdvMsgBusNotifyId = 10003,
    }

    /// <summary>
    /// Sends ad answers to the room processes: the message a CrossAdvMsgBus wraps goes out on the
    /// bus's cross-process channel.
    /// </summary>
    public class AdvertiseProxy
    {
        public static AdvertiseProxy Instance => Lazy.Value;
        private static readonly Lazy<AdvertiseProxy> Lazy = new Lazy<AdvertiseProxy>(() => new AdvertiseProxy());

        public void SendCrossMessage(int uri, JceStruct jce)
        {
            try
            {
                var bus = jce as CrossAdvMsgBus;
                Type type = bus == null ? null : GetType().Assembly.GetType(bus.MsgBusName);
                if (type == null || !typeof(JceStruct).IsAssignableFrom(type))
                {
                    LogUtils.Error("Advertise", $"SendCrossMessage {uri}: no message type for {bus?.MsgBusName}");
                    return;
                }

                var msg = (JceStruct)Activator.CreateInstance(type);
                WupHelper.ReadJceStruct(msg, bus.vData);
                MsgService.PostMsg(msg, MsgBusCrossMode.CrossOnly);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "SendCrossMessage Exception: " + e.Message);
            }
        }
    }
}
