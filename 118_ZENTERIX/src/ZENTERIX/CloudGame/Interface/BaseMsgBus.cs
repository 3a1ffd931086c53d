using BelvaTra.MsgBus;

namespace Zenterix.CloudGame.Interface
{
    /// <summary>
    /// The room components' end of the bus.
    /// </summary>
    public abstract class BaseMsgBus : IMsgBus
    {
        /// <summary>
        /// Called on leaving a room. MsgService hands each message on once and this end keeps
        /// none, so there is nothing held to drop.
        /// </summary>
        public void ClearCache()
        {
        }
    }
}
