/*
 * Jce struct with one required unsigned 64-bit stream id at tag 0, read and written under the same
 * tag.
 */
namespace CP.IPC.Protocol
{
    public class AudioDataChanged : Wup.Jce.JceStruct
    {
        public ulong streamId { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            streamId = _is.Read(streamId, 0, true);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(streamId, 0);
        }

    }
}
