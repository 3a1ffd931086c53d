using BelvaTra.MsgBus;
using System.Collections.Generic;

namespace Zenterix.ChatView
{
    /// <summary>
    /// The chat's bus: the room it enters (and the room its modules take), the login state and the
    /// DIY pets' resources.
    /// </summary>
    public class ChatMsgBusImpl : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            return new List<string>() {
                typeof(VelreNex.WelriVo.BeginLiving).ToString(),
                typeof(VelreNex.WelriVo.EnterToLiveChat).ToString(),
                typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString(),
                typeof(SecDownloadRsp).ToString(),
                typeof(VelreNex.WelriVo.UpdateSubscribeState).ToString(),
                typeof(CefSharpInitializeReady).ToString(),
                typeof(PetResPackage).ToString() };
        }
    }
}
