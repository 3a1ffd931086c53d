/*
 * Serializes a request of tId with two longs, lUid and lSessionId, as tags 0, 1 and 2. The same
 * tags are read back, and Display prints the fields by name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetMeetingStatByUidReq : JceStruct {

        public UserId tId {
            get;
            set;
        }

        private long _lUid = (long)0;
        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        /// <summary>
        /// Defaults to 0, so a request without it set carries 0 at tag 2.
        /// </summary>
        private long _lSessionId = (long)0;
        public long lSessionId {
            get {
                return _lSessionId;
            }
            set {
                _lSessionId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(lSessionId, 2);
        }

        /// <summary>
        /// Each Read hands in the current value and false, so a tag missing from the input keeps
        /// that value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lSessionId = _is.Read(lSessionId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lSessionId, "lSessionId");
        }

    }

}
