/*
 * Jce envelope pairing an int command at tag 0 with an opaque byte payload at tag 1; both are
 * required when read.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC
{

    public class ProtocolPacket : JceStruct
    {
        public int cmd { get; set; }
        public byte[] streamPacket { get; set; }

       public override void ReadFrom(JceInputStream _is)
        {
            cmd = _is.Read(cmd, 0, true);
            streamPacket = _is.Read(streamPacket, 1, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(cmd, 0);
            _os.Write(streamPacket, 1);
        }
    }
}
