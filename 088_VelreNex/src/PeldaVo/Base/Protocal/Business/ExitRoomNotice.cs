using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// Posted on the bus when the user leaves the room; like the host's ExitRoom it carries no field.
    /// </summary>
    public class ExitRoomNotice : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }
}
