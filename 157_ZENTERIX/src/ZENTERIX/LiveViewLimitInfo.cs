/*
 * Holds a limit description as eight Jce fields at tags 0 to 7: an int type, a long remaining
 * time, four strings, an int live type and a string dictionary. GetLiveViewLimitInfoRsp nests one
 * of these at its tag 0, so these tags are read inside that response. Scalars default to 0 and
 * strings to "", while mpExtend starts null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class LiveViewLimitInfo : JceStruct {
        private int _iLimitType;
        public int iLimitType {
            get {
                return this._iLimitType;
            }
            set {
                this._iLimitType = value;
            }
        }

        /// <summary>
        /// Stored as a long with no unit or bound in this code, so a negative or zero value passes
        /// through WriteTo and ReadFrom unchanged.
        /// </summary>
        private long _lRemainTime;
        public long lRemainTime {
            get {
                return this._lRemainTime;
            }
            set {
                this._lRemainTime = value;
            }
        }

        private string _sLimitMessage = "";
        public string sLimitMessage {
            get {
                return this._sLimitMessage;
            }
            set {
                this._sLimitMessage = value;
            }
        }

        private string _sLimitTitle = "";
        public string sLimitTitle {
            get {
                return this._sLimitTitle;
            }
            set {
                this._sLimitTitle = value;
            }
        }

        private string _sPayUrl = "";
        public string sPayUrl {
            get {
                return this._sPayUrl;
            }
            set {
                this._sPayUrl = value;
            }
        }

        private string _sFreeWatchTips = "";
        public string sFreeWatchTips {
            get {
                return this._sFreeWatchTips;
            }
            set {
                this._sFreeWatchTips = value;
            }
        }

        private int _iLiveType;
        public int iLiveType {
            get {
                return this._iLiveType;
            }
            set {
                this._iLiveType = value;
            }
        }

        /// <summary>
        /// Free-form string map at tag 7 with no initializer. This type does not interpret its keys
        /// or values, so extra data can travel here without a new tag.
        /// </summary>
        public Dictionary<string, string> mpExtend
        {
            get;set;
}

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.iLimitType, 0);
            _os.Write(this.lRemainTime, 1);
            _os.Write(this.sLimitMessage, 2, true);
            _os.Write(this.sLimitTitle, 3, true);
            _os.Write(this.sPayUrl, 4, true);
            _os.Write(this.sFreeWatchTips, 5, true);
            _os.Write(this.iLiveType, 6);
            _os.Write(mpExtend, 7);
        }

        /// <summary>
        /// A stream that carries only tags 0 and 1 leaves the four strings as "", iLiveType as 0
        /// and mpExtend as null, because each read is optional and keeps the prior value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.iLimitType = _is.Read(this.iLimitType, 0, false);
            this.lRemainTime = _is.Read(this.lRemainTime, 1, false);
            this.sLimitMessage = _is.Read(this.sLimitMessage, 2, false);
            this.sLimitTitle = _is.Read(this.sLimitTitle, 3, false);
            this.sPayUrl = _is.Read(this.sPayUrl, 4, false);
            this.sFreeWatchTips = _is.Read(this.sFreeWatchTips, 5, false);
            this.iLiveType = _is.Read(this.iLiveType, 6, false);
            mpExtend = (Dictionary<string, string>)_is.Read(mpExtend, 7, false);
        }

        /// <summary>
        /// Display order matches tag order, so the printed output lists the fields as they appear
        /// in the stream.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iLimitType, "iLimitType");
            _ds.Display(this.lRemainTime, "lRemainTime");
            _ds.Display(this.sLimitMessage, "sLimitMessage");
            _ds.Display(this.sLimitTitle, "sLimitTitle");
            _ds.Display(this.sPayUrl, "sPayUrl");
            _ds.Display(this.sFreeWatchTips, "sFreeWatchTips");
            _ds.Display(this.iLiveType, "iLiveType");
            _ds.Display<string, string>(this.mpExtend, "mpExtend");
        }
    }
}
