/*
 * Jce message with one required field, an unsigned fps value at tag 0.
 */
using Wup.Jce;
namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class UpdateFPSPacket: JceStruct
    {
        public uint fps { get; set; }
       


        public override void ReadFrom(JceInputStream _is)
        {
            fps = _is.Read(fps, 0, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(fps, 0);
        }
    }
}
