using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    /// <summary>
    /// Bus notice: the user left the room.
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

    /// <summary>
    /// Bus request to show the lobby (0) or the room (1).
    /// </summary>
    public class SwitchMainLayout : JceStruct
    {
        public int iLayoutType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLayoutType, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iLayoutType = _is.Read(iLayoutType, 0, false);
        }
    }

    /// <summary>
    /// Bus request to reload the lobby's room lists.
    /// </summary>
    public class RefreshLobby : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
        }

        public override void ReadFrom(JceInputStream _is)
        {
        }
    }
}
