using BelvaTra.MsgBus;
using System.Collections.Generic;
using Wup.Jce;

namespace NORVETOR.KaiheiComponent
{
    public class MsgBusImpl : IMsgBus
    {
        public List<string> vRegisters = new List<string>();

        public override List<string> AllRegisters()
        {
            return vRegisters;
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                // A subscriber's exception stays here, never reaching the sender.
                base.InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
