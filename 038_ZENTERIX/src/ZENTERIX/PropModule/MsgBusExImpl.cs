using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.PropModule
{
    /// <summary>
    /// The module's end of the bus in the newer form: messages arrive as type name and JCE
    /// bytes and go to every observer added.
    /// </summary>
    internal class MsgBusExImpl : IMsgBus
    {
        static Lazy<MsgBusExImpl> lazyInstance = new Lazy<MsgBusExImpl>(() =>
        {
            MsgBusExImpl bus = new MsgBusExImpl();
            bus.RegiserMsg();
            return bus;
        });
        public static MsgBusExImpl Instance => lazyInstance.Value;

        private readonly List<Action<string, List<byte>, IMsgBus>> _observers = new List<Action<string, List<byte>, IMsgBus>>();

        public override List<string> AllRegisters()
        {
            return new List<string>
            {
                typeof(ActivityPanelBottomReserve).ToString(),
                typeof(MicSeatUserChangeNotice).ToString(),
            };
        }

        public new Action<string, List<byte>, IMsgBus, bool, Dictionary<string, object>> InvokeBusRecv => OnBusRecv;

        public void AddObserver(Action<string, List<byte>, IMsgBus> observer)
        {
            lock (_observers)
            {
                _observers.Add(observer);
            }
        }

        private void OnBusRecv(string sKey, List<byte> data, IMsgBus sender, bool bCross, Dictionary<string, object> objMap)
        {
            try
            {
                if (sKey == typeof(MicSeatUserChangeNotice).ToString())
                {
                    MicSeatUserChangeNotice notice = Wup.WupHelper.ByteToResp<MicSeatUserChangeNotice>(data.ToArray());
                    // From 1 answers the send window's pull (PullFrom.FromSendGift).
                    if (notice != null && notice.From == (int)VelreNex.DraroRia.PullFrom.FromSendGift && notice.vData != null)
                    {
                        ViewModel.SendPropVm.Instance.OnMicSeatUserChange(Wup.WupHelper.ByteToResp<MicSeatUserInfoList>(notice.vData.ToArray()));
                    }
                }
                Action<string, List<byte>, IMsgBus>[] observers;
                lock (_observers)
                {
                    observers = _observers.ToArray();
                }
                foreach (var observer in observers)
                {
                    observer(sKey, data, sender);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
