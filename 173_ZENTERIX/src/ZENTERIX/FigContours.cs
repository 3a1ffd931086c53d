/*
 * Holds a list of Contour items together with fig_width, fig_height and an ext string. They are
 * serialized with Jce as contrs at tag 0, fig_width at 1, fig_height at 2 and ext at 3.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FigContours : JceStruct
    {
        private long _fig_width;
        private long _fig_height;
        private string _ext;

        public FigContours()
        {
            _ext = "";
        }
        /// <summary>
        /// Has no initializer, so contrs is null on a new instance until it is set or filled by
        /// ReadFrom, while ext starts as an empty string from the constructor.
        /// </summary>
        public System.Collections.Generic.List<Contour> contrs { get; set; }

        public long fig_width
        {
            get => _fig_width;
            set => _fig_width = value;
        }

        public long fig_height
        {
            get => _fig_height;
            set => _fig_height = value;
        }

        public string ext
        {
            get => _ext;
            set => _ext = value;
        }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(contrs, 0);
            _os.Write(fig_width, 1);
            _os.Write(fig_height, 2);
            _os.Write(ext, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The list read is cast to List<Contour> so it can be stored in contrs; tag 0 is
            // optional like the other tags.
            contrs = (System.Collections.Generic.List<Contour>)_is.Read(contrs, 0, false);
            fig_width = _is.Read(fig_width, 1, false);
            fig_height = _is.Read(fig_height, 2, false);
            ext = _is.Read(ext, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(contrs, "contrs");
            d.Display(fig_width, "fig_width");
            d.Display(fig_height, "fig_height");
            d.Display(ext, "ext");
        }
    }
}
