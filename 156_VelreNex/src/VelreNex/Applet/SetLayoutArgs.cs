using Wup.Jce;

namespace VelreNex.Applet
{
    /// <summary>
    /// Placement of a hosted view. Position and size are doubles. All eight tags are required, so
    /// sender and receiver must both send every field.
    /// </summary>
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
        /// A missing tag throws, so an older sender that lacks alpha (tag 7) cannot be decoded.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.visible = _is.Read(this.visible, 0, true);
            this.x = (double)_is.Read(this.x, 1, true);
            this.y = (double)_is.Read(this.y, 2, true);
            this.width = (double)_is.Read(this.width, 3, true);
            this.height = (double)_is.Read(this.height, 4, true);
            this.animate = _is.Read(this.animate, 5, true);
            this.duration = _is.Read(this.duration, 6, true);
            this.alpha = (double)_is.Read(this.alpha, 7, true);
        }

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
