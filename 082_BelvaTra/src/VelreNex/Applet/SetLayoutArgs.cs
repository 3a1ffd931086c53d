/*
 * Carries a layout command: visibility, position, size, whether to animate, a duration and an
 * alpha value as JCE tags 0 to 7. Position, size and alpha are doubles, while duration is an int.
 */
using Wup.Jce;
#nullable disable

namespace VelreNex.Applet
{
    /**
     * 设置布局事件
     */
    public class SetLayoutArgs : JceStruct
    {
        public bool visible { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public bool animate { get; set; }
        public int duration { get; set; }
        public double alpha { get; set; }

        /// <summary>
        /// All eight tags are read as required, in tag order 0 to 7.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.visible = _is.Read(this.visible, 0, true);
            this.x = _is.Read(this.x, 1, true);
            this.y = _is.Read(this.y, 2, true);
            this.width = _is.Read(this.width, 3, true);
            this.height = _is.Read(this.height, 4, true);
            this.animate = _is.Read(this.animate, 5, true);
            this.duration = _is.Read(this.duration, 6, true);
            this.alpha = _is.Read(this.alpha, 7, true);
        }

        /// <summary>
        /// Writes the fields in the same tag order that ReadFrom reads them. A tag added here must
        /// also be added in ReadFrom with the same number.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.visible, 0);
            _os.Write(this.x, 1);
            _os.Write(this.y, 2);
            _os.Write(this.width, 3);
            _os.Write(this.height, 4);
            _os.Write(this.animate, 5);
            _os.Write(this.duration, 6);
            _os.Write(this.alpha, 7);
        }
    }
}
