/*
 * Pairs a nested UserId struct at tag 0 with a long at tag 1; WriteTo serializes both, ReadFrom
 * restores them with both tags optional, and Display prints them.
 */
namespace ZENTERIX {
    public sealed class ClearMFCharmReq : global::Wup.Jce.JceStruct {
        public ClearMFCharmReq() {

        }
        public UserId tId {
            get;
            set;
        }
        public long lSessionId {
            get { 
                return this._lSessionId; 
            }
            set {
                this._lSessionId = value; 
            }

        }

        public override void WriteTo(global::Wup.Jce.JceOutputStream _os) {
            _os.Write((global::Wup.Jce.JceStruct) this.tId, 0);
            _os.Write(this.lSessionId, 1);
        }
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is) {
            // The current tId, null on a fresh instance, is passed to the reader and the result
            // cast back to UserId; lSessionId keeps its old value if tag 1 is missing.
            this.tId = (UserId) _is.Read(this.tId, 0, false);
            this.lSessionId = _is.Read(this.lSessionId, 1, false);
        }
        public override void Display(global::System.Text.StringBuilder _os, int _level) {
            global::Wup.Jce.JceDisplayer _jd = new global::Wup.Jce.JceDisplayer(_os, _level);
            _jd.Display(this.tId, "tId");
            _jd.Display(this.lSessionId, "lSessionId");
        }
        private long _lSessionId;
    }
}
