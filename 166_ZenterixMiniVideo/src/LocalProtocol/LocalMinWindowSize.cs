/*
 * Holds the mini window's saved width and height and moves them through a Jce stream as optional
 * tags 0 and 1. They start at 480 by 300, the same defaults MinVM uses.
 */
using Wup.Jce;

namespace Zenterix.MiniVideo.LocalProtocol
{
    public class LocalMinWindowSize : JceStruct
    {
        public double defaultWidth = (double)(480);
        public double defaultHeight = (double)(300);

        public override void ReadFrom(JceInputStream _is)
        {
            defaultWidth = (double)_is.Read(defaultWidth, 0, false);
            defaultHeight = (double)_is.Read(defaultHeight, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((double)defaultWidth, 0);
            _os.Write((double)defaultHeight, 1);
        }
    }
}
