/*
 * Layout command for a hosted element: visibility, position, size, an animate flag with a
 * duration, and an alpha value, at tags 0 to 7 in declaration order. Every tag is required on
 * read, so a sender must supply all eight.
 */
using Wup.Jce;

namespace VelreNex.Applet
{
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

        public override void ReadFrom(JceInputStream _is)
        {
            visible = _is.Read(visible, 0, true);
            // The casts keep each value typed as double; x, y, width, height and alpha all travel
            // as doubles, while duration is written and read as an int.
            x = (double)_is.Read(x, 1, true);
            y = (double)_is.Read(y, 2, true);
            width= (double)_is.Read(width, 3, true);
            height = (double)_is.Read(height, 4, true);
            animate = _is.Read(animate, 5, true);
            duration = _is.Read(duration, 6, true);
            alpha = (double)_is.Read(alpha, 7, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(visible, 0);
            _os.Write(x, 1);
            _os.Write(y, 2);
            _os.Write(width, 3);
            _os.Write(height, 4);
            _os.Write(animate, 5);
            _os.Write(duration, 6);
            _os.Write(alpha, 7);
        }
    }
}
