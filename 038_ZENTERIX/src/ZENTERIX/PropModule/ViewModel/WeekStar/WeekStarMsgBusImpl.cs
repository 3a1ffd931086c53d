/*
 * Registers the week-star module for two bus message types, named by their full type name strings.
 * Each received message is forwarded to the InvokeBusRecv delegate, and exceptions are swallowed.
 */
using BelvaTra.MsgBus;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.PropModule.ViewModel.WeekStar
{
    /// <summary>
    /// 消息总线代理
    /// </summary>
    class WeekStarMsgBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            // The entries are Type.ToString() names, so they change if those types are renamed or
            // moved.
            return new List<string>
            {
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(VelreNex.WelriVo.AnchorLivingState).ToString(),
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
               
                // With no handler attached, the message is silently dropped.
                this.InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
