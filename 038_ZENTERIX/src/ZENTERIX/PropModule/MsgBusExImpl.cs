using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule
{
    public class MsgBusExImpl : BelvaTra.MsgBus.IMsgBus
    {
        static Lazy<MsgBusExImpl> lazyInstance = new Lazy<MsgBusExImpl>(() => new MsgBusExImpl());
        public static MsgBusExImpl Instance => lazyInstance.Value;
    }
}
