/*
 * Width and height pair sent as Jce tags 0 and 1; both are required on read, and the explicit
 * empty constructor leaves them at zero.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth { get; set; }
        public int iHeight { get; set; }
        public OnLayoutChangeArgs(){}
        public override void ReadFrom(JceInputStream _is)
        {
            iWidth = _is.Read(iWidth, 0, true);
            iHeight = _is.Read(iHeight, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iWidth, 0);
            _os.Write(iHeight, 1);
        }
    }
}
