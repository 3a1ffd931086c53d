/*
 * Describes one entry as eight tagged JCE fields: two longs, three strings, a string-to-string map
 * and two ints. WriteTo emits tags 0 through 7 in order, ReadFrom reads the same tags with each
 * one optional, and Display prints them by name. The three methods must change together, or the
 * tag for a field in one would no longer match the others.
 */
namespace ZENTERIX {
    public sealed class ApplyUser : global::Wup.Jce.JceStruct {
        public ApplyUser() {

        }
        public long lUid {
            get { 
                return this._lUid; 
            }
            set {
                this._lUid = value; 
            }

        }
        public string sNick {
            get { 
                return this._sNick; 
            }
            set {
                this._sNick = value; 
            }

        }
        public string sAvatarUrl {
            get { 
                return this._sAvatarUrl; 
            }
            set {
                this._sAvatarUrl = value; 
            }

        }
        public long lActiveTime {
            get { 
                return this._lActiveTime; 
            }
            set {
                this._lActiveTime = value; 
            }

        }
        /// <summary>
        /// This is the only member without a backing field or initializer, so it is null on a fresh
        /// instance, while the three strings start empty and the numbers start at zero.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,string> mpContext {
            get;
            set;
        }

        public int iGender {
            get { 
                return this._iGender; 
            }
            set {
                this._iGender = value; 
            }

        }
        public string sStreamName {
            get { 
                return this._sStreamName; 
            }
            set {
                this._sStreamName = value; 
            }

        }
        public int iSeatType {
            get { 
                return this._iSeatType; 
            }
            set {
                this._iSeatType = value; 
            }

        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write(this.lUid, 0);
            _os.Write(this.sNick, 1, true);
            _os.Write(this.sAvatarUrl, 2, true);
            _os.Write(this.lActiveTime, 3);
            // Cast to the non-generic IDictionary so that the map overload of Write is chosen; the
            // tag must stay 4 to match the read in ReadFrom.
            _os.Write((global::System.Collections.IDictionary) this.mpContext, 4);
            _os.Write(this.iGender, 5);
            _os.Write(this.sStreamName, 6, true);
            _os.Write(this.iSeatType, 7);
        }
        /// <summary>
        /// Tags are read in the same 0 to 7 order that WriteTo uses. With the required flag false,
        /// a missing tag keeps the value the property already had, so the initializer defaults
        /// survive a sparse message.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            this.lUid = _is.Read(this.lUid, 0, false);
            this.sNick = _is.Read(this.sNick, 1, false);
            this.sAvatarUrl = _is.Read(this.sAvatarUrl, 2, false);
            this.lActiveTime = _is.Read(this.lActiveTime, 3, false);
            // The reader's result is cast back to Dictionary<string,string>; if it returned some
            // other type, this explicit cast would throw InvalidCastException.
            this.mpContext = (global::System.Collections.Generic.Dictionary<string, string>) _is.Read(this.mpContext, 4, false);
            this.iGender = _is.Read(this.iGender, 5, false);
            this.sStreamName = _is.Read(this.sStreamName, 6, false);
            this.iSeatType = _is.Read(this.iSeatType, 7, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.lUid, "lUid");
            _jd.Display(this.sNick, "sNick");
            _jd.Display(this.sAvatarUrl, "sAvatarUrl");
            _jd.Display(this.lActiveTime, "lActiveTime");
            _jd.Display(this.mpContext, "mpContext");
            _jd.Display(this.iGender, "iGender");
            _jd.Display(this.sStreamName, "sStreamName");
            _jd.Display(this.iSeatType, "iSeatType");
        }
        private long _lUid;
        private string _sNick = "";
        private string _sAvatarUrl = "";
        private long _lActiveTime;
        private int _iGender;
        private string _sStreamName = "";
        private int _iSeatType;
    }
}
