/*
 * Room messages in the Jce tagged format, where WriteTo writes each field under a numeric tag and
 * ReadFrom reads the same tags back, so a field's tag must match in both methods. The EnterRoom
 * and EnterRoomNotice classes carry a room id at tag 0, the two room-content messages add a room
 * type at tag 1, and ExitRoom carries no fields.
 */
using Wup.Jce;

namespace PeldaVo.Base.Protocal.Business
{
    public class EnterRoom : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // With the required flag false, an absent tag 0 leaves sRoomId at the value passed in,
            // "" on a new object.
            sRoomId = _is.Read(sRoomId, 0, false);
        }

        public string sRoomId { get; set; } = "";
    }

    public class EnterRoomNotice : JceStruct
    {
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
        }

        public string sRoomId { get; set; } = "";
    }

    public class ExitRoom : JceStruct
    {
        /// <summary>
        /// Writes nothing, so the encoded body is empty; ReadFrom likewise consumes no fields.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            
        }

        public override void ReadFrom(JceInputStream _is)
        {

        }
    }

    public class LoadTypeRoomContent : JceStruct
    {
        public string sRoomId { get; set; } = "";

        public int iRoomType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0, false);
            _os.Write(this.iRoomType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
            // An absent tag 1 leaves iRoomType at its current value, 0 on a new object.
            this.iRoomType = _is.Read(this.iRoomType, 1, false);
        }
    }

    public class UnloadTypeRoomContent : JceStruct
    {
        public string sRoomId { get; set; } = "";

        public int iRoomType { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0, false);
            _os.Write(this.iRoomType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
            this.iRoomType = _is.Read(this.iRoomType, 1, false);
        }
    }
}
