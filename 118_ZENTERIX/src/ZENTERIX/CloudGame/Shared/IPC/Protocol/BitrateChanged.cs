/*
 * Jce message carrying a single int bitrate at tag 0; the field is required when read, so every
 * sender must write it.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class BitrateChanged : JceStruct
    {
        public int  iBitrate { get; set; }
        public override void ReadFrom(JceInputStream _is)
        {
            iBitrate = _is.Read(iBitrate, 0, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iBitrate, 0);
        }
    }
    
}
