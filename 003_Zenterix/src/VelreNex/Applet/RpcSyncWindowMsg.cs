using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Envelope of the sync window messages (kSecPackTypeSyncWindowMsg): the layout type the
    /// window belongs to, an RpcSyncWindowMsgType and the encoded arguments.
    /// </summary>
    public class RpcSyncWindowMsg : JceStruct
    {
        public int iWindowType { get; set; }
        public int iMsgType { get; set; }
        public List<byte> vData { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            iWindowType = _is.Read(iWindowType, 0, false);
            iMsgType = _is.Read(iMsgType, 1, false);
            vData = _is.Read(vData, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWindowType, 0);
            _os.Write(iMsgType, 1);
            _os.Write(vData, 2);
        }
    }
}
