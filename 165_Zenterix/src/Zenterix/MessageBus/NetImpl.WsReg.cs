using System.Collections.Generic;

namespace Zenterix.MessageBus
{
    public partial class NetImpl
    {
        // The anchor frame (152) and the jiaoyou room (159) register their groups with no answer callback.
        public void WsRegLiveAndChat(long pid, bool bReg)
        {
            WsRegLiveAndChat(pid, bReg, null);
        }

        public void WsRegGroup(List<string> vGroup, bool bReg)
        {
            WsRegGroup(vGroup, bReg, null);
        }
    }
}
