/*
 * Connects this module to the message bus. AllRegisters returns the full type names of the four
 * message types the module registers for. BusRecv hands each incoming message and its sender to
 * the InvokeBusRecv delegate, when one is attached, and swallows handler exceptions.
 */
using BelvaTra.MsgBus;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.HomePage2
{
    /// <summary>
    /// 模块消息总线  用于和其他模块通信
    /// </summary>
    class MsgBusImpl : IMsgBus
    {
        /// <summary>
        /// 返回本模块全部注册的消息
        /// </summary>
        /// <returns></returns>
        public override List<string> AllRegisters()
        {
            return new List<string>() { 
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(VelreNex.SolvoVo.RefreshPage).ToString(),
                typeof(ExperimentInfo).ToString(),
                typeof(VelreNex.NORRORIA.SecPack.SecDownloadRsp).ToString()}; // 消息路由
        }
        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                this.InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
