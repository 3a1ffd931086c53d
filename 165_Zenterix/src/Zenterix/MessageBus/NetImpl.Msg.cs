using System;

namespace Zenterix.MessageBus
{
    public partial class NetImpl
    {
        // The watch frame (178) relays the room's chat notices to the player from this event. The net layer of
        // this tree raises none: it delivers every push, the chat's included, through EventArgsPush.
        public event EventHandler<CmdNet.PushArgs> EventArgsMsg;
    }
}
