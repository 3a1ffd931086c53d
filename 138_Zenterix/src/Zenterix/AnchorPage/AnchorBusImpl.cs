/*
 * Implements the message bus interface with a settable receive callback and an empty registration
 * list.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;

namespace Zenterix.AnchorPage
{
    //主播面板和软件端交互消息总线实现
    class AnchorBusImpl : IMsgBus
    {
        public Action<string, List<byte>, IMsgBus,bool,Dictionary<string,object>> InvokeBusRecv { get ; set ; }
       

        /// <summary>
        /// Builds a new empty list on each call, so this bus reports no registered names.
        /// </summary>
        public List<string> AllRegisters()
        {
            return new List<string>();
        }
    }
}
