/*
 * Mouse wheel message: X, Y, a signed wheel delta and unsigned flags at tags 0 to 3, all required
 * on read. The tag order differs from RpcMouseEventArgs, where X sits at tag 1.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class RpcMouseWheelEventArgs : JceStruct
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int iDelta { get; set; }
        public uint iFlags { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            X = _is.Read(X, 0, true);
            Y = _is.Read(Y, 1, true);
            iDelta = _is.Read(iDelta, 2, true);
            iFlags = _is.Read(iFlags, 3, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(X, 0);
            _os.Write(Y, 1);
            _os.Write(iDelta, 2);
            _os.Write(iFlags, 3);
        }
    }
}
