/*
 * Message-bus client whose subscriptions are the type names in vRegisters; it forwards each
 * received struct to InvokeBusRecv and swallows any exception the callback throws.
 */
using BelvaTra.MsgBus;
using System.Collections.Generic;
using Wup.Jce;

namespace PeldaVo.MainFrame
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
                InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
