/*
 * Jce message with one required field, an unsigned 64-bit streamId, read and written under tag 0.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class AudioDataChanged : JceStruct
    {
        public ulong streamId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            streamId = _is.Read(streamId, 0, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(streamId, 0);
        }
    }
}
