/*
 * Jce envelope for a control message: a guid, a long internal id, an integer message type and a
 * byte-list payload at tags 0 to 3.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class RpcControlMsg : JceStruct
    {
        public string sGuid { get; set; }
        public long lInternalId { get; set; }
        public int iMsgType { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            sGuid = _is.Read(sGuid, 0, false);
            lInternalId = (long)_is.Read(lInternalId, 1, false);
            iMsgType = _is.Read(iMsgType, 2, false);
            // The payload is read through the object overload and cast back to List<byte>; it
            // stays null when tag 3 is absent and nothing set it before.
            vData = (List<byte>)(object)_is.Read(vData, 3, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGuid, 0, true);
            _os.Write(lInternalId, 1);
            _os.Write(iMsgType, 2);
            _os.Write(vData, 3);
        }
    }
}
