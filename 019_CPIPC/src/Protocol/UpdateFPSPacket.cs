/*
 * Jce struct with one required unsigned int at tag 0, written and read under that same tag.
 */
namespace CP.IPC.Protocol
{
    public class UpdateFPSPacket : Wup.Jce.JceStruct
    {
        public uint fps { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            fps = _is.Read(fps, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(fps, 0);
        }

    }
}
