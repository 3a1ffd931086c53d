using BelvaTra.MsgBus;
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.Activity
{
    /// <summary>
    /// The activity panel's bus: the answer to its dll download and the leaving of the room.
    /// </summary>
    public class ActivityMsgBus : IMsgBus
    {
        public override List<string> AllRegisters()
        {
            return new List<string>() {
                typeof(VelreNex.NORRORIA.Activity.DownloadActivityRsp).ToString(),
                typeof(VelreNex.SolvoVo.EnterWatch).ToString() };
        }
    }
}
