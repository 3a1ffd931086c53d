/*
 * Holds border, background and font styling as a JCE struct of eight fields tagged 0 to 7. WriteTo
 * and ReadFrom walk the fields in tag order, and Display prints each field with its name. Fields
 * start from the defaults set below, and a default survives a read whenever its tag is missing
 * from the stream.
 */
using ZENTERIX;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class BulletBorderGroundFormat : JceStruct
    {
        private int _iEnableUse;
        public int iEnableUse { get => _iEnableUse; set => _iEnableUse = value; }
        private int _iBorderThickness;
        public int iBorderThickness { get => _iBorderThickness; set => _iBorderThickness = value; }
        /// <summary>
        /// The colour fields start at -1 and the diaphaneity fields at 100, so a fresh instance
        /// sends these values unless they are changed.
        /// </summary>
        private int _iBorderColour = -1;
        public int iBorderColour { get => _iBorderColour; set => _iBorderColour = value; }
        private int _iBorderDiaphaneity = 100;
        public int iBorderDiaphaneity { get => _iBorderDiaphaneity; set => _iBorderDiaphaneity = value; }
        private int _iGroundColour = -1;
        public int iGroundColour { get => _iGroundColour; set => _iGroundColour = value; }
        private int _iGroundColourDiaphaneity = 100;
        public int iGroundColourDiaphaneity { get => _iGroundColourDiaphaneity; set => _iGroundColourDiaphaneity = value; }
        /// <summary>
        /// Starts as an empty string rather than null, so a fresh instance has a string to write
        /// under tag 6.
        /// </summary>
        private string _sAvatarDecorationUrl = "";
        public string sAvatarDecorationUrl { get => _sAvatarDecorationUrl; set => _sAvatarDecorationUrl = value; }
        private int _iFontColor = -1;
        public int iFontColor { get => _iFontColor; set => _iFontColor = value; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iEnableUse, 0);
            _os.Write(iBorderThickness, 1);
            _os.Write(iBorderColour, 2);
            _os.Write(iBorderDiaphaneity, 3);
            _os.Write(iGroundColour, 4);
            _os.Write(iGroundColourDiaphaneity, 5);
            // Tag 6 is the only string field. It is written with an extra argument set to true,
            // while ReadFrom reads it like the others.
            _os.Write(sAvatarDecorationUrl, 6, true);
            _os.Write(iFontColor, 7);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the current value and false. When an optional tag is absent, the
            // field keeps that value, so iBorderDiaphaneity stays 100 on a fresh instance.
            iEnableUse = _is.Read(iEnableUse, 0, false);
            iBorderThickness = _is.Read(iBorderThickness, 1, false);
            iBorderColour = _is.Read(iBorderColour, 2, false);
            iBorderDiaphaneity = _is.Read(iBorderDiaphaneity, 3, false);
            iGroundColour = _is.Read(iGroundColour, 4, false);
            iGroundColourDiaphaneity = _is.Read(iGroundColourDiaphaneity, 5, false);
            sAvatarDecorationUrl = _is.Read(sAvatarDecorationUrl, 6, false);
            iFontColor = _is.Read(iFontColor, 7, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _out = new Wup.Jce.JceDisplayer(_os, _level);
            _out.Display(iEnableUse, "iEnableUse");
            _out.Display(iBorderThickness, "iBorderThickness");
            _out.Display(iBorderColour, "iBorderColour");
            _out.Display(iBorderDiaphaneity, "iBorderDiaphaneity");
            _out.Display(iGroundColour, "iGroundColour");
            _out.Display(iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
            _out.Display(sAvatarDecorationUrl, "sAvatarDecorationUrl");
            _out.Display(iFontColor, "iFontColor");
        }
    }

}
