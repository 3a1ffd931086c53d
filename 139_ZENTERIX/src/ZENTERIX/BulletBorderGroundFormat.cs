namespace ZENTERIX {
    /// <summary>
    /// Border and background styling for a chat bullet, nested inside BulletFormat under its tag 5.
    /// </summary>
    public sealed class BulletBorderGroundFormat : global::Wup.Jce.JceStruct {
        public BulletBorderGroundFormat() {

        }
        public int iEnableUse {
            get { 
                return this._iEnableUse; 
            }
            set {
                this._iEnableUse = value; 
            }

        }

        public int iBorderThickness {
            get { 
                return this._iBorderThickness; 
            }
            set {
                this._iBorderThickness = value; 
            }

        }

        public int iBorderColour {
            get { 
                return this._iBorderColour; 
            }
            set {
                this._iBorderColour = value; 
            }

        }

        public int iBorderDiaphaneity {
            get { 
                return this._iBorderDiaphaneity; 
            }
            set {
                this._iBorderDiaphaneity = value; 
            }

        }

        public int iGroundColour {
            get { 
                return this._iGroundColour; 
            }
            set {
                this._iGroundColour = value; 
            }

        }

        public int iGroundColourDiaphaneity {
            get { 
                return this._iGroundColourDiaphaneity; 
            }
            set {
                this._iGroundColourDiaphaneity = value; 
            }

        }
        public string sAvatarDecorationUrl {
            get { 
                return this._sAvatarDecorationUrl; 
            }
            set {
                this._sAvatarDecorationUrl = value; 
            }

        }

        public int iFontColor {
            get { 
                return this._iFontColor; 
            }
            set {
                this._iFontColor = value; 
            }

        }

        public int iTerminalFlag {
            get { 
                return this._iTerminalFlag; 
            }
            set {
                this._iTerminalFlag = value; 
            }

        }

        /// <summary>
        /// Nine fields under tags 0 to 8; tag 6 is the only string and uses the string overload
        /// with the extra flag.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.iEnableUse, 0);
            _os.Write(this.iBorderThickness, 1);
            _os.Write(this.iBorderColour, 2);
            _os.Write(this.iBorderDiaphaneity, 3);
            _os.Write(this.iGroundColour, 4);
            _os.Write(this.iGroundColourDiaphaneity, 5);
            _os.Write(this.sAvatarDecorationUrl, 6, true);
            _os.Write(this.iFontColor, 7);
            _os.Write(this.iTerminalFlag, 8);
        }
        /// <summary>
        /// Omitted tags keep the field defaults declared below, so -1 and 100 survive a payload
        /// that leaves them out.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.iEnableUse = _is.Read(this.iEnableUse, 0, false);
            this.iBorderThickness = _is.Read(this.iBorderThickness, 1, false);
            this.iBorderColour = _is.Read(this.iBorderColour, 2, false);
            this.iBorderDiaphaneity = _is.Read(this.iBorderDiaphaneity, 3, false);
            this.iGroundColour = _is.Read(this.iGroundColour, 4, false);
            this.iGroundColourDiaphaneity = _is.Read(this.iGroundColourDiaphaneity, 5, false);
            this.sAvatarDecorationUrl = _is.Read(this.sAvatarDecorationUrl, 6, false);
            this.iFontColor = _is.Read(this.iFontColor, 7, false);
            this.iTerminalFlag = _is.Read(this.iTerminalFlag, 8, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.iEnableUse, "iEnableUse");
            _jd.Display(this.iBorderThickness, "iBorderThickness");
            _jd.Display(this.iBorderColour, "iBorderColour");
            _jd.Display(this.iBorderDiaphaneity, "iBorderDiaphaneity");
            _jd.Display(this.iGroundColour, "iGroundColour");
            _jd.Display(this.iGroundColourDiaphaneity, "iGroundColourDiaphaneity");
            _jd.Display(this.sAvatarDecorationUrl, "sAvatarDecorationUrl");
            _jd.Display(this.iFontColor, "iFontColor");
            _jd.Display(this.iTerminalFlag, "iTerminalFlag");
        }
        /// <summary>
        /// iEnableUse starts at 0, so a freshly built instance is switched off until set.
        /// </summary>
        private int _iEnableUse;
        private int _iBorderThickness;
        /// <summary>
        /// Colour fields default to -1 rather than 0; readers should treat -1 as distinct from a
        /// real colour value of 0.
        /// </summary>
        private int _iBorderColour = -1;
        /// <summary>
        /// Both diaphaneity fields default to 100, not 0, so an unset value means the full end of
        /// the range.
        /// </summary>
        private int _iBorderDiaphaneity = 100;
        private int _iGroundColour = -1;
        private int _iGroundColourDiaphaneity = 100;
        private string _sAvatarDecorationUrl = "";
        private int _iFontColor = -1;
        /// <summary>
        /// iTerminalFlag defaults to -1, a value distinct from any explicit 0.
        /// </summary>
        private int _iTerminalFlag = -1;
    }
}
