/*
 * Acts as the recharge module's bus endpoint. AllRegisters names the three message types it
 * accepts by their type-name strings, and BusRecv passes each received message to the
 * InvokeBusRecv callback that InitMsgBus sets, swallowing any exception.
 */
using System.Collections.Generic;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;

namespace Zenterix.ReCharge
{
    //用于其它模块与充值模块的通信
    class MsgBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            List<string> messages = new List<string> {
                typeof(LoginStateChangeNotcie).ToString(),
                typeof(ShowRecharge).ToString(),
                typeof(ShowBuyMeme).ToString()
            };
            return messages;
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
