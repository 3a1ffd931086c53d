/*
 * Holds the border, background and font styling values, plus an avatar decoration string, as a JCE
 * struct with tags 0 to 7. Unlike the other structs here, several fields start at -1 or 100
 * instead of 0. Because ReadFrom passes the current value as fallback, those same values are what
 * an absent tag decodes to on a fresh instance.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BulletBorderGroundFormat : JceStruct
    {
        public int iEnableUse { get { return _iEnableUse; } set { _iEnableUse = value; } }
        private int _iEnableUse = 0;

        public int iBorderThickness { get { return _iBorderThickness; } set { _iBorderThickness = value; } }
        private int _iBorderThickness = 0;

        public int iBorderColour { get { return _iBorderColour; } set { _iBorderColour = value; } }
        /// <summary>
        /// Starts at -1, not 0, so a new instance writes -1 at tag 2 unless this is set.
        /// iGroundColour and iFontColor share this default.
        /// </summary>
        private int _iBorderColour = -1;

        public int iBorderDiaphaneity { get { return _iBorderDiaphaneity; } set { _iBorderDiaphaneity = value; } }
        /// <summary>
        /// Starts at 100, so a freshly built instance sends 100 at tag 3. A stream without tag 3
        /// also decodes to 100, not 0.
        /// </summary>
        private int _iBorderDiaphaneity = 100;

        public int iGroundColour { get { return _iGroundColour; } set { _iGroundColour = value; } }
        private int _iGroundColour = -1;

        public int iGroundColourDiaphaneity { get { return _iGroundColourDiaphaneity; } set { _iGroundColourDiaphaneity = value; } }
        private int _iGroundColourDiaphaneity = 100;

        public string sAvatarDecorationUrl { get { return _sAvatarDecorationUrl; } set { _sAvatarDecorationUrl = value; } }
        private string _sAvatarDecorationUrl = "";

        public int iFontColor { get { return _iFontColor; } set { _iFontColor = value; } }
        private int _iFontColor = -1;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iEnableUse, 0);
            _os.Write(this.iBorderThickness, 1);
            _os.Write(this.iBorderColour, 2);
            _os.Write(this.iBorderDiaphaneity, 3);
            _os.Write(this.iGroundColour, 4);
            _os.Write(this.iGroundColourDiaphaneity, 5);
            _os.Write(this.sAvatarDecorationUrl, 6, true);
            _os.Write(this.iFontColor, 7);
        }

        /// <summary>
        /// Every tag is optional. For example, decoding a stream that carries only tag 0 into a new
        /// instance gives the border colour -1, the border diaphaneity 100, the ground colour -1,
        /// the ground colour diaphaneity 100 and the font colour -1, with all other fields at 0 or
        /// empty.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iEnableUse = _is.Read(this.iEnableUse, 0, false);
            this.iBorderThickness = _is.Read(this.iBorderThickness, 1, false);
            this.iBorderColour = _is.Read(this.iBorderColour, 2, false);
            this.iBorderDiaphaneity = _is.Read(this.iBorderDiaphaneity, 3, false);
            this.iGroundColour = _is.Read(this.iGroundColour, 4, false);
            this.iGroundColourDiaphaneity = _is.Read(this.iGroundColourDiaphaneity, 5, false);
            this.sAvatarDecorationUrl = _is.Read(this.sAvatarDecorationUrl, 6, false);
            this.iFontColor = _is.Read(this.iFontColor, 7, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.iEnableUse, "iEnableUse");
            _ds.Display(this.iBorderThickness, "iBorderThickness");
            _ds.Display(this.iBorderColour, "iBorderColour");
            _ds.Display(this.iBorderDiaphaneity, "iBorderDiaphaneity");
            _ds.Display(this.iGroundColour, "iGroundColour");
            _ds.Display(this.iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
            _ds.Display(this.sAvatarDecorationUrl, "sAvatarDecorationUrl");
            _ds.Display(this.iFontColor, "iFontColor");
        }
    }
}
