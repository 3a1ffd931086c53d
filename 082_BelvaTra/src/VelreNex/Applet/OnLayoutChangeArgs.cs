/*
 * Carries a new layout size, width and height, as JCE tags 0 and 1.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    /**
     * 布局事件改变
     */
    public class OnLayoutChangeArgs : JceStruct
    {
        public int iWidth { get; set; }
        public int iHeight { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are read as required, unlike the optional reads in the request and info
            // structs.
            this.iWidth = _is.Read(this.iWidth, 0, true);
            this.iHeight = _is.Read(this.iHeight, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iWidth, 0);
            _os.Write(this.iHeight, 1);
        }
    }
}
