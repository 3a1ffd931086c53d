/*
 * Request body that pairs a UserId struct at tag 0 with a long id at tag 1.
 * GetLiveViewLimitInfoRsp, below, wraps a LiveViewLimitInfo at its own tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class GetLiveViewLimitInfoReq : JceStruct {
        /// <summary>
        /// Auto-property with no initializer, so it is null until set or read.
        /// </summary>
        public UserId tId
        {
            get;set;
}

        private long _lPid;
        public long lPid {
            get {
                return this._lPid;
            }
            set {
                this._lPid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }
}
