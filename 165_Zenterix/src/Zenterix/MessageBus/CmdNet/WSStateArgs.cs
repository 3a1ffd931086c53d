/*
 * Reports WebSocket connection state, a test flag and the connected IP text.
 */
using System;

namespace Zenterix.MessageBus.CmdNet
{
    public class WsStateArgs
    {
        public bool state;
        public bool IsTest = false;     //是否连上回放环境
        public String IPAddr = "";      //为以后方便，先保存连接上的IP
    }

}
