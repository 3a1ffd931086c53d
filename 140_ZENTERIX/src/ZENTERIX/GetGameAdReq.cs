/*
 * Packs a request of tUserId plus three longs, lTid, lSid and lPid, into JCE tags 0 to 3. WriteTo
 * and ReadFrom handle the fields in the same order with the same tags, and Display renders them by
 * name. The user field here is named tUserId, not tId as in the sibling requests.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGameAdReq : JceStruct {

        public UserId tUserId {
            get;
            set;
        }

        private long _lTid = (long)0;
        public long lTid {
            get {
                return _lTid;
            }
            set {
                _lTid = value;
            }
        }

        /// <summary>
        /// Each of the three longs defaults to 0, so unset values go out as 0.
        /// </summary>
        private long _lSid = (long)0;
        public long lSid {
            get {
                return _lSid;
            }
            set {
                _lSid = value;
            }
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
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(lPid, 3);
        }

        /// <summary>
        /// The cast restores UserId from the read result; the longs need none.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            lPid = _is.Read(lPid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(lPid, "lPid");
        }

    }

}
