using BelvaTra.MsgBus;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using Wup.Jce;

namespace Zenterix.CloudGame.Interface
{
    /// <summary>
    /// The room components' end of the bus.
    /// </summary>
    public abstract class BaseMsgBus : IMsgBus
    {
        /// <summary>
        /// The components stay on the bus after their room: a room of another type (2 the cloud-game
        /// room) is not theirs.
        /// </summary>
        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            if ((jce is EnterRoomNotice && RoomService.Instance.iRoomType != 2) || (jce is LoadTypeRoomContent content && content.iRoomType != 2))
                return;
            base.BusRecv(jce, sender);
        }

        /// <summary>
        /// Called on leaving a room. MsgService hands each message on once and this end keeps
        /// none, so there is nothing held to drop.
        /// </summary>
        public void ClearCache()
        {
        }
    }
}
