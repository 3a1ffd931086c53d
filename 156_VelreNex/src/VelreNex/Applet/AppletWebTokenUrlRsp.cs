/*
 * Response holding a string task id at tag 0, a URL at tag 1 and a long uid at tag 2. The first
 * two tags line up with AppletWebTokenUrlReq, and the uid is the only addition.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AppletWebTokenUrlRsp : JceStruct
    {
        public string sTaskId { get; set; } = "";
        public string sRspUrl { get; set; } = "";
        public long lUid { get; set; } = 0;

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sRspUrl = _is.Read(sRspUrl, 1, false);
            lUid = _is.Read(lUid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sRspUrl, 1, false);
            _os.Write(lUid, 2);
        }
    }


}
