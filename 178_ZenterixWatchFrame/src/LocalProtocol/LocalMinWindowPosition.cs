/*
 * Stores a window's left and top coordinates as doubles under Jce tags 0 and 1. Both start at
 * -9999 until ReadFrom or a caller sets them.
 */
using Wup.Jce;

namespace Zenterix.WatchFrame.LocalProtocol
{
    public class LocalMinWindowPosition : JceStruct
    {
        public double defaultLeft = -9999;
        public double defaultTop = -9999;
        public override void ReadFrom(JceInputStream _is)
        {
            this.defaultLeft = _is.Read(this.defaultLeft, 0, false);
            this.defaultTop = _is.Read(this.defaultTop, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.defaultLeft, 0);
            _os.Write(this.defaultTop, 1);
        }
    }
}
