/*
 * Describes where and how a video player sits on screen: left and top offsets, width, height, a
 * visibility flag, a window mode and a DPI scale, on tags 0 to 6.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Uses public fields rather than properties; the read and write order below must stay matched
    /// to the tag numbers.
    /// </summary>
    public class VideoPosition : JceStruct
    {
        public int iLeft;
        public int iTop;
        public int iVideoWidth;
        public int iVideoHeight;
        public bool bVideoPlayerVisible;
        public int iWndMode;
        public double dpiScale;
        public override void ReadFrom(JceInputStream _is)
        {
            iLeft = _is.Read(iLeft, 0, false);
            iTop = _is.Read(iTop, 1, false);
            iVideoWidth = _is.Read(iVideoWidth, 2, false);
            iVideoHeight = _is.Read(iVideoHeight, 3, false);
            bVideoPlayerVisible = _is.Read(bVideoPlayerVisible, 4, false);
            iWndMode = _is.Read(iWndMode, 5, false);
            dpiScale = _is.Read(dpiScale, 6, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLeft, 0);
            _os.Write(iTop, 1);
            _os.Write(iVideoWidth, 2);
            _os.Write(iVideoHeight, 3);
            _os.Write(bVideoPlayerVisible, 4);
            _os.Write(iWndMode, 5);
            _os.Write(dpiScale, 6);
        }
    }
}
