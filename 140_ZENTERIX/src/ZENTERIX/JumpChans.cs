/*
 * Names a destination room through three 64-bit ids, a game id and lYYId. The struct is serialized
 * under tags 0 to 4, read back under the same tags and printed by Display.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    /// <summary>
    /// 跳转目的房间信息
    /// </summary>
    public sealed class JumpChans : JceStruct {
        public JumpChans() {
        }

        /// <summary>
        /// Every id defaults to 0, so an instance that is never filled writes zero under each tag.
        /// </summary>
        long _lPid = 0L;
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }
        long _lTid = 0L;
        public long lTid {
            get {
                return this._lTid;
            }
            set {
                this._lTid = value;
            }
        }
        long _lSid = 0L;

        /// <summary>
        /// 二级频道ID
        /// </summary>
        public long lSid {
            get {
                return this._lSid;
            }
            set {
                this._lSid = value;
            }
        }
        /// <summary>
        /// iGameId is the only 32-bit field and sits at tag 3, between the ids.
        /// </summary>
        int _iGameId = 0;
        public int iGameId {
            get {
                return this._iGameId;
            }
            set {
                this._iGameId = value;
            }
        }
        long _lYYId = 0L;
        public long lYYId {
            get {
                return this._lYYId;
            }
            set {
                this._lYYId = value;
            }
        }
        /// <summary>
        /// The write order lPid, lTid, lSid, iGameId, lYYId is tags 0 to 4 and matches ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.lPid, 0);
            _os.Write(this.lTid, 1);
            _os.Write(this.lSid, 2);
            _os.Write(this.iGameId, 3);
            _os.Write(this.lYYId, 4);
        }

        /// <summary>
        /// No tag is required, so a partial message leaves the missing fields at their earlier
        /// values.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            this.lPid = (long)_is.Read(this.lPid, 0, false);
            this.lTid = (long)_is.Read(this.lTid, 1, false);
            this.lSid = (long)_is.Read(this.lSid, 2, false);
            this.iGameId = (int)_is.Read(this.iGameId, 3, false);
            this.lYYId = (long)_is.Read(this.lYYId, 4, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lTid, "lTid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.lYYId, "lYYId");
        }
    }
}
