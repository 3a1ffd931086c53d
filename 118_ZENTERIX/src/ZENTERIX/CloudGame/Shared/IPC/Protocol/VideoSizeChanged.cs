/*
 * Jce message for a video rectangle in unsigned integers: top, left, width and height at tags 0 to
 * 3, all required when read. Both methods use the same tag order.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class VideoSizeChanged : JceStruct
    {
        public uint top { get; set; }
        public uint left { get; set; }
        public uint width { get; set; }
        public uint height{ get; set; }

        public override void ReadFrom(JceInputStream _is)
        {

            top = _is.Read(top, 0, true);
            left = _is.Read(left, 1, true);
            width = _is.Read(width, 2, true);
            height = _is.Read(height, 3, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(top, 0);
            _os.Write(left, 1);
            _os.Write(width, 2);
            _os.Write(height, 3);
        }
    }
}
