/*
 * Carries a mouse wheel event: X and Y position, wheel delta and flag bits as JCE tags 0 to 3.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    /**
     * 小程序远程控制事件
     */
    public class RpcMouseWheelEventArgs : JceStruct
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int iDelta { get; set; }
        public uint iFlags { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // All four tags are read as required. The tag order X, Y, iDelta, iFlags must match
            // WriteTo and the sender.
            this.X = _is.Read(this.X, 0, true);
            this.Y = _is.Read(this.Y, 1, true);
            this.iDelta = _is.Read(this.iDelta, 2, true);
            this.iFlags = _is.Read(this.iFlags, 3, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.X, 0);
            _os.Write(this.Y, 1);
            _os.Write(this.iDelta, 2);
            _os.Write(this.iFlags, 3);
        }
    }
}
