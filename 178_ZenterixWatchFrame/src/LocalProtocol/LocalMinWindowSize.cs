/*
 * Stores a window's width and height as doubles under Jce tags 0 and 1. They start at 480 by 300
 * until ReadFrom or a caller sets them.
 */
using Wup.Jce;

namespace Zenterix.WatchFrame.LocalProtocol
{
    public class LocalMinWindowSize : JceStruct
    {
        public double defaultWidth = 480;
        public double defaultHeight = 300;
        public override void ReadFrom(JceInputStream _is)
        {
            this.defaultWidth = _is.Read(this.defaultWidth, 0, false);
            this.defaultHeight = _is.Read(this.defaultHeight, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.defaultWidth, 0);
            _os.Write(this.defaultHeight, 1);
        }
    }
}
