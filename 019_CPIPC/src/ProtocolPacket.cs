/*
 * Jce struct pairing an int command at tag 0 with a byte array at tag 1, both required when read,
 * so a packet needs both to parse; WriteTo uses the same tags.
 */
namespace CP.IPC
{
    /// <summary>
    ///  当前进程协议包
    /// </summary>
    public class ProtocolPacket : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 协议字
        /// </summary>
        public int cmd { get; set; }
        /// <summary>
        /// 媒数据包
        /// </summary>
        public byte[] streamPacket { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            cmd = _is.Read(cmd, 0, true);
            streamPacket = _is.Read(streamPacket, 1, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(cmd, 0);
            _os.Write(streamPacket, 1);
        }
    }
}
