/*
 * Response pairing a long task id at tag 0 with an opaque byte payload at tag 1. The id uses the
 * same tag as in AppletJoinMicUserListReq, and the payload is null until read or assigned.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AppletJoinMicUserListRsp : JceStruct
    {
        public long iTaskId { get; set; }

        public byte[] bytes { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
            bytes = _is.Read(bytes, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTaskId, 0);
            _os.Write(bytes, 1);
        }
    }
}
