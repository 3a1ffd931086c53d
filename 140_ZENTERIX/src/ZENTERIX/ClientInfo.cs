/*
 * Defines four small Jce structs for colored UI content: ARGBColor holds a bright and a dark int
 * color, ARGBText and ARGBBackGround pair a string with an ARGBColor, and ARGBButton combines a
 * text, a background and a link. Each WriteTo and ReadFrom pair uses tags from 0 upward in the
 * same order. Nesting means a button serializes its text and background, each of which serializes
 * its color.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class ARGBBackGround : JceStruct
    {
        public string sImg
        {
            get => _sImg;
            set => _sImg = value;
        }

        /// <summary>
        /// Has no initializer, so it is null on a new instance; only the string fields start as
        /// empty.
        /// </summary>
        public ARGBColor tColor { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sImg, 0, true);
            _os.Write(tColor, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sImg = _is.Read(sImg, 0, false);
            tColor = (ARGBColor) _is.Read(tColor, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(sImg, "sImg");
            jd.Display(tColor, "tColor");
        }

        private string _sImg = "";
    }

    public sealed class ARGBButton : JceStruct
    {
        /// <summary>
        /// Both nested parts are auto-properties without initializers, so a new button has null
        /// text and background until they are set or read.
        /// </summary>
        public ARGBText tText { get; set; }

        public ARGBBackGround tBackGround { get; set; }

        public string sLink
        {
            get => _sLink;
            set => _sLink = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tText, 0);
            _os.Write(tBackGround, 1);
            _os.Write(sLink, 2, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each nested read passes the current object as template and fallback and casts the
            // result back to its concrete type.
            tText = (ARGBText) _is.Read(tText, 0, false);
            tBackGround = (ARGBBackGround) _is.Read(tBackGround, 1, false);
            sLink = _is.Read(sLink, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(tText, "tText");
            jd.Display(tBackGround, "tBackGround");
            jd.Display(sLink, "sLink");
        }

        private string _sLink = "";
    }

    public sealed class ARGBColor : JceStruct
    {
        public int iColorBright
        {
            get => _iColorBright;
            set => _iColorBright = value;
        }

        public int iColorDark
        {
            get => _iColorDark;
            set => _iColorDark = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Bright and dark values are plain ints written as they are; nothing here converts or
            // range-checks them.
            _os.Write(iColorBright, 0);
            _os.Write(iColorDark, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iColorBright = _is.Read(iColorBright, 0, false);
            iColorDark = _is.Read(iColorDark, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(iColorBright, "iColorBright");
            jd.Display(iColorDark, "iColorDark");
        }

        private int _iColorBright;
        private int _iColorDark;
    }

    public sealed class ARGBText : JceStruct
    {
        public string sText
        {
            get => _sText;
            set => _sText = value;
        }

        public ARGBColor tColor { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sText, 0, true);
            _os.Write(tColor, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // ARGBText mirrors ARGBBackGround, string at tag 0 and color at tag 1, so their
            // encodings share one layout.
            sText = _is.Read(sText, 0, false);
            tColor = (ARGBColor) _is.Read(tColor, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(sText, "sText");
            jd.Display(tColor, "tColor");
        }

        private string _sText = "";
    }
}
