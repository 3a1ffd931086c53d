/*
 * Holds a UserId, a long and an int as a JCE struct: WriteTo emits them at tags 0, 1 and 2,
 * ReadFrom reads back the same tags with each one optional, and Display prints them by name in
 * that order.
 */
namespace ZENTERIX {
    public sealed class AddMFVirtualPKDurationReq : global::Wup.Jce.JceStruct {
        public AddMFVirtualPKDurationReq() {

        }
        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned or read; WriteTo casts
        /// it to JceStruct and writes it as a nested struct at tag 0.
        /// </summary>
        public UserId tId {
            get;
            set;
        }
        public long lPid {
            get { 
                return this._lPid; 
            }
            set {
                this._lPid = value; 
            }

        }

        public int iSecond {
            get { 
                return this._iSecond; 
            }
            set {
                this._iSecond = value; 
            }

        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write((global::Wup.Jce.JceStruct) this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.iSecond, 2);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            // Each Read receives the current value as its fallback with the required flag false,
            // so a tag absent from the input leaves that property unchanged instead of failing.
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iSecond = _is.Read(this.iSecond, 2, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.tId, "tId");
            _jd.Display(this.lPid, "lPid");
            _jd.Display(this.iSecond, "iSecond");
        }
        private long _lPid;
        private int _iSecond;
    }
}
