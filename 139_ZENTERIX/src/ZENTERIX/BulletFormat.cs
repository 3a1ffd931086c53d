namespace ZENTERIX {
    /// <summary>
    /// Style of one chat bullet: font, speed, transition, popup and optional border, gradient and
    /// avatar settings.
    /// </summary>
    public sealed class BulletFormat : global::Wup.Jce.JceStruct {
        public BulletFormat() {

        }
        public int iFontColor {
            get { 
                return this._iFontColor; 
            }
            set {
                this._iFontColor = value; 
            }

        }

        public int iFontSize {
            get { 
                return this._iFontSize; 
            }
            set {
                this._iFontSize = value; 
            }

        }

        public int iTextSpeed {
            get { 
                return this._iTextSpeed; 
            }
            set {
                this._iTextSpeed = value; 
            }

        }

        public int iTransitionType {
            get { 
                return this._iTransitionType; 
            }
            set {
                this._iTransitionType = value; 
            }

        }

        public int iPopupStyle {
            get { 
                return this._iPopupStyle; 
            }
            set {
                this._iPopupStyle = value; 
            }

        }

        public ZENTERIX.BulletBorderGroundFormat tBorderGroundFormat {
            get;
            set;
        }

        public System.Collections.Generic.List<int> vGraduatedColor {
            get;
            set;
        }

        public int iAvatarFlag {
            get { 
                return this._iAvatarFlag; 
            }
            set {
                this._iAvatarFlag = value; 
            }

        }

        public int iAvatarTerminalFlag {
            get { 
                return this._iAvatarTerminalFlag; 
            }
            set {
                this._iAvatarTerminalFlag = value; 
            }

        }

        /// <summary>
        /// Nine fields under tags 0 to 8 in ascending order; tags must stay in step with ReadFrom.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.iFontColor, 0);
            _os.Write(this.iFontSize, 1);
            _os.Write(this.iTextSpeed, 2);
            _os.Write(this.iTransitionType, 3);
            _os.Write(this.iPopupStyle, 4);
            // The nested format is written as a struct; a null value reaches the stream unchanged.
            _os.Write((global::Wup.Jce.JceStruct) this.tBorderGroundFormat, 5);
            // vGraduatedColor goes through the object overload as a list of ints.
            _os.Write((object) this.vGraduatedColor, 6);
            _os.Write(this.iAvatarFlag, 7);
            _os.Write(this.iAvatarTerminalFlag, 8);
        }
        /// <summary>
        /// Every tag is optional; missing ones keep the non-zero defaults declared below.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.iFontColor = _is.Read(this.iFontColor, 0, false);
            this.iFontSize = _is.Read(this.iFontSize, 1, false);
            this.iTextSpeed = _is.Read(this.iTextSpeed, 2, false);
            this.iTransitionType = _is.Read(this.iTransitionType, 3, false);
            this.iPopupStyle = _is.Read(this.iPopupStyle, 4, false);
            // tBorderGroundFormat and vGraduatedColor stay null unless assigned or present in the
            // payload.
            this.tBorderGroundFormat = (ZENTERIX.BulletBorderGroundFormat) _is.Read(this.tBorderGroundFormat, 5, false);
            this.vGraduatedColor = (System.Collections.Generic.List<int>) _is.Read(this.vGraduatedColor, 6, false);
            this.iAvatarFlag = _is.Read(this.iAvatarFlag, 7, false);
            this.iAvatarTerminalFlag = _is.Read(this.iAvatarTerminalFlag, 8, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.iFontColor, "iFontColor");
            _jd.Display(this.iFontSize, "iFontSize");
            _jd.Display(this.iTextSpeed, "iTextSpeed");
            _jd.Display(this.iTransitionType, "iTransitionType");
            _jd.Display(this.iPopupStyle, "iPopupStyle");
            _jd.Display(this.tBorderGroundFormat, "tBorderGroundFormat");
            _jd.Display(this.vGraduatedColor, "vGraduatedColor");
            _jd.Display(this.iAvatarFlag, "iAvatarFlag");
            _jd.Display(this.iAvatarTerminalFlag, "iAvatarTerminalFlag");
        }
        /// <summary>
        /// Defaults: font colour -1, size 4, transition 1, avatar terminal flag -1; the other ints
        /// start at 0.
        /// </summary>
        private int _iFontColor = -1;
        private int _iFontSize = 4;
        private int _iTransitionType = 1;
        private int _iTextSpeed;
        private int _iPopupStyle;
        private int _iAvatarFlag;
        private int _iAvatarTerminalFlag = -1;
    }
}
