/*
 * Same width and height layout as OnLayoutChangeArgs: two ints at tags 0 and 1, both required when
 * read and written in that order.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
    public class ResizeEventArgs:JceStruct
    {
        public int iWidth { get; set; }
        public int iHeight { get; set; }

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
