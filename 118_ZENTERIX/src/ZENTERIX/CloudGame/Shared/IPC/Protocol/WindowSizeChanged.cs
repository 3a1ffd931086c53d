/*
 * Jce message for a window size: width and height at tags 0 and 1 and a scale at tag 2, all
 * required when read.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.Shared.IPC.Protocol
{
    public class WindowSizeChanged:JceStruct
    {
        public double Width { get; set; }
        public double Height { get; set; }
        /// <summary>
        /// Starts at 1.0, so a sender that never sets it writes an unscaled value; a read always
        /// replaces it.
        /// </summary>
        public double Scale { set; get; } = 1.0f;

        public override void ReadFrom(JceInputStream _is)
        {
            Width = _is.Read(Width, 0, true);
            Height = _is.Read(Height, 1, true);
            Scale = _is.Read(Scale, 2, true);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Width, 0);
            _os.Write(Height, 1);
            _os.Write(Scale, 2);
        }
    }
}
