using BelvaTra.MsgBus;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using System.Collections.Generic;
using Wup.Jce;

namespace NORVETOR.KaiheiComponent
{
    public class MsgBusImpl : IMsgBus
    {
        public List<string> vRegisters = new List<string>();

        public override List<string> AllRegisters()
        {
            return vRegisters;
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                // The pane stays on the bus after its room: a room of another type (1 the kaihei room) is not its own.
                if ((jce is EnterRoomNotice && RoomService.Instance.iRoomType != 1) || (jce is LoadTypeRoomContent content && content.iRoomType != 1))
                    return;
                // A subscriber's exception stays here, never reaching the sender.
                base.InvokeBusRecv?.Invoke(jce, sender);
            }
            catch
            {
            }
        }
    }
}
