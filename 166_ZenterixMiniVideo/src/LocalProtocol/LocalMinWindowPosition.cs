/*
 * Holds the mini window's saved left and top coordinates and moves them through a Jce stream as
 * optional tags 0 and 1. The -9999 starting values are negative, so MinVM works out a fresh
 * position when no saved one replaces them.
 */
using Wup.Jce;

namespace Zenterix.MiniVideo.LocalProtocol
{
    public class LocalMinWindowPosition : JceStruct
    {
        public double defaultLeft = (double)(-9999);
        public double defaultTop = (double)(-9999);

        public override void ReadFrom(JceInputStream _is)
        {
            defaultLeft = (double)_is.Read(defaultLeft, 0, false);
            defaultTop = (double)_is.Read(defaultTop, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((double)defaultLeft, 0);
            _os.Write((double)defaultTop, 1);
        }
    }
}
