/*
 * Serializes a request of tId, lPid and lUid at tags 0, 1 and 2. ReadFrom decodes the same tags,
 * and Display prints the three fields with their names.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuildCardReq : JceStruct {

        public UserId tId {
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

        /// <summary>
        /// lUid is a long separate from tId and defaults to 0, like lPid.
        /// </summary>
        private long _lUid = (long)0;
        public long lUid {
            get {
                return _lUid;
            }
            set {
                _lUid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(lUid, 2);
        }

        /// <summary>
        /// Reading follows the tag order of WriteTo; both must change together if a tag is added.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lUid = _is.Read(lUid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lUid, "lUid");
        }

    }

}
