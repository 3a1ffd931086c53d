using BelvaTra.MsgBus;

namespace Zenterix.WatchPage
{
    /// <summary>
    /// The page's modules post on the bus through it; it registers for nothing.
    /// </summary>
    class MsgBusImpl : IMsgBus
    {
    }
}
