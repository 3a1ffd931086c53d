/*
 * Request pairing a string task id with a URL at tags 0 and 1, both empty by default.
 * AppletWebTokenUrlRsp reuses tag 0 for its task id.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class AppletWebTokenUrlReq : JceStruct
    {
        public string sTaskId { get; set; } = "";
        public string sReqUrl { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sTaskId = _is.Read(sTaskId, 0, false);
            sReqUrl = _is.Read(sReqUrl, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTaskId, 0, false);
            _os.Write(sReqUrl, 1, false);
        }
    }
}
