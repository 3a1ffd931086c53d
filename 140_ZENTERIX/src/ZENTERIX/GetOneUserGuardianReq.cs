/*
 * Serializes tUid and lPid at tags 0 and 1, reads them back from the same tags, and prints both by
 * name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetOneUserGuardianReq : JceStruct {

        /// <summary>
        /// Typed UserId but named tUid, where sibling requests use tId; only tag 0 matters on the
        /// wire.
        /// </summary>
        public UserId tUid {
            get;
            set;
        }

        private long _lPid = (long)0;
        public long lPid {
            get {
                return _lPid;
            }
            set {
                _lPid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tUid, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// The value at tag 0 is cast back to UserId.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tUid = (UserId)_is.Read(tUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUid, "tUid");
            _ds.Display(lPid, "lPid");
        }

    }

}
