/*
 * Subscribes the advertising proxy to three bus message types, named by full type name. Each
 * received message is forwarded to the InvokeBusRecv delegate that AdVideoProxy sets, and any
 * exception thrown by that delegate is swallowed here.
 */
using BelvaTra.MsgBus;
using BelvaTra;
using System.Collections.Generic;
using Wup.Jce;
using VelreNex.TeldaTix;
using VelreNex.Applet;
using VelreNex.WelriVo;
using BelvaTra.Login;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox.Advertise
{
    class AdvMsgBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            return new List<string>{
                typeof(AWatchMode).ToString(),
                typeof(GetAdvertisementMsg).ToString(),
                typeof(LoginStateChangeNotcie).ToString(),
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try { 
                InvokeBusRecv?.Invoke(jce, sender);//委托订阅函数扔到这里处理
            }
            catch { }
        }
    }
}
