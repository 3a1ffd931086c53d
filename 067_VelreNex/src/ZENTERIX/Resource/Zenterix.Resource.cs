/*
 * Message bus endpoint that registers one type name and passes each received JCE struct and its
 * sender to a handler.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.Resource
{
    public class MsgBusImpl : BelvaTra.MsgBus.IMsgBus
    {
        /// <summary>
        /// 获取全部注册信息
        /// </summary>
        public override List<string> AllRegisters()
        {
            return new List<string>{
                {typeof(VelreNex.WelriVo.AppServerCfg).ToString()}
            };
        }
        public override void BusRecv(JceStruct jce, BelvaTra.MsgBus.IMsgBus sender)
        {
            // An unset handler is skipped; any exception from the handler is swallowed.
            try { InvokeBusRecv?.Invoke(jce,sender); } catch { }
        }
    }
}
