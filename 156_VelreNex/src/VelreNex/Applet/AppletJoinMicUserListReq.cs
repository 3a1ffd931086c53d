/*
 * Request holding one long task id at tag 0. AppletJoinMicUserListRsp carries its task id at the
 * same tag.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AppletJoinMicUserListReq : JceStruct
    {
        public long iTaskId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iTaskId = _is.Read(iTaskId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTaskId, 0);
        }
    }

}
