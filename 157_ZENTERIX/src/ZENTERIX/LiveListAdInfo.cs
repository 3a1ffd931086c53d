/*
 * Models one list entry with thirteen Jce fields at tags 0 to 12: ints, strings, two string lists
 * and a nested SlotAd. WriteTo emits them in tag order, ReadFrom reads the same tags back with
 * each one optional, and Display prints them under their property names. Strings start as "",
 * while the two lists and tAttachedSlotAd start null. A caller should therefore expect null for
 * those after reading a stream that omits tag 8, 9 or 12.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class LiveListAdInfo : JceStruct {
        private int _iId;
        public int iId {
            get {
                return this._iId;
            }
            set {
                this._iId = value;
            }
        }

        private string _sTitle = "";
        public string sTitle {
            get {
                return this._sTitle;
            }
            set {
                this._sTitle = value;
            }
        }

        /// <summary>
        /// Plain int with no range check; the code does not clamp it or validate it against any
        /// list length.
        /// </summary>
        private int _iPos;
        public int iPos {
            get {
                return this._iPos;
            }
            set {
                this._iPos = value;
            }
        }

        private string _sImageUrl = "";
        public string sImageUrl {
            get {
                return this._sImageUrl;
            }
            set {
                this._sImageUrl = value;
            }
        }

        private string _sActionUrl = "";
        public string sActionUrl {
            get {
                return this._sActionUrl;
            }
            set {
                this._sActionUrl = value;
            }
        }

        private int _iType;
        public int iType {
            get {
                return this._iType;
            }
            set {
                this._iType = value;
            }
        }

        private string _sSlotCode = "";
        public string sSlotCode {
            get {
                return this._sSlotCode;
            }
            set {
                this._sSlotCode = value;
            }
        }

        private string _sTraceId = "";
        public string sTraceId {
            get {
                return this._sTraceId;
            }
            set {
                this._sTraceId = value;
            }
        }

        /// <summary>
        /// The list fields at tags 8 and 9 have no initializer and stay null until assigned or
        /// read. An empty list and a null one are different states for any caller that iterates
        /// them.
        /// </summary>
        public List<string> vClickUrl
        {
            get;set;
}

        public List<string> vExposureUrl
        {
            get;set;
}

        /// <summary>
        /// Sits at tag 10, apart from iType at tag 5; both are ints that the code stores without
        /// checking.
        /// </summary>
        private int _iAdminType;
        public int iAdminType {
            get {
                return this._iAdminType;
            }
            set {
                this._iAdminType = value;
            }
        }

        private string _sSubTitle = "";
        public string sSubTitle {
            get {
                return this._sSubTitle;
            }
            set {
                this._sSubTitle = value;
            }
        }

        /// <summary>
        /// Nested struct at tag 12, the last tag. ReadFrom casts the reader's result to SlotAd, so
        /// whatever arrives at that tag must deserialize as that type.
        /// </summary>
        public SlotAd tAttachedSlotAd
        {
            get;set;
}

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iId, 0);
            _os.Write(this.sTitle, 1, true);
            _os.Write(this.iPos, 2);
            _os.Write(this.sImageUrl, 3, true);
            _os.Write(this.sActionUrl, 4, true);
            _os.Write(this.iType, 5);
            _os.Write(this.sSlotCode, 6, true);
            _os.Write(this.sTraceId, 7, true);
            _os.Write(vClickUrl, 8);
            _os.Write(vExposureUrl, 9);
            _os.Write(this.iAdminType, 10);
            _os.Write(this.sSubTitle, 11, true);
            _os.Write(this.tAttachedSlotAd, 12);
        }

        /// <summary>
        /// Tag numbers here must mirror WriteTo exactly; if a writer used tag 10 for a different
        /// field, reading tag 10 into iAdminType would put that value into the wrong property.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.iId = _is.Read(this.iId, 0, false);
            this.sTitle = _is.Read(this.sTitle, 1, false);
            this.iPos = _is.Read(this.iPos, 2, false);
            this.sImageUrl = _is.Read(this.sImageUrl, 3, false);
            this.sActionUrl = _is.Read(this.sActionUrl, 4, false);
            this.iType = _is.Read(this.iType, 5, false);
            this.sSlotCode = _is.Read(this.sSlotCode, 6, false);
            this.sTraceId = _is.Read(this.sTraceId, 7, false);
            vClickUrl = (List<string>)_is.Read(vClickUrl, 8, false);
            vExposureUrl = (List<string>)_is.Read(vExposureUrl, 9, false);
            this.iAdminType = _is.Read(this.iAdminType, 10, false);
            this.sSubTitle = _is.Read(this.sSubTitle, 11, false);
            this.tAttachedSlotAd = (SlotAd)_is.Read(this.tAttachedSlotAd, 12, false);
        }

        /// <summary>
        /// Display passes the generic type for the lists and the nested struct so that JceDisplayer
        /// can format their contents; the scalar fields use the plain overloads.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sTitle, "sTitle");
            _ds.Display(this.iPos, "iPos");
            _ds.Display(this.sImageUrl, "sImageUrl");
            _ds.Display(this.sActionUrl, "sActionUrl");
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sSlotCode, "sSlotCode");
            _ds.Display(this.sTraceId, "sTraceId");
            _ds.Display<string>(this.vClickUrl, "vClickUrl");
            _ds.Display<string>(this.vExposureUrl, "vExposureUrl");
            _ds.Display(this.iAdminType, "iAdminType");
            _ds.Display(this.sSubTitle, "sSubTitle");
            _ds.Display<SlotAd>(this.tAttachedSlotAd, "tAttachedSlotAd");
        }
    }
}
