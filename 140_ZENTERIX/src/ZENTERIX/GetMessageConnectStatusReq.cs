/*
 * Encodes tId, lPid and lUid at tags 0 to 2 and decodes them from the same tags, with Display
 * printing each by name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetMessageConnectStatusReq : JceStruct {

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
        /// The request carries both lPid and lUid, each a long defaulting to 0, at tags 1 and 2.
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

        /// <summary>
        /// The tag order here, 0 then 1 then 2, must stay in step with ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(lUid, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lUid = _is.Read(lUid, 2, false);
        }

        /// <summary>
        /// Lists the fields in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(lUid, "lUid");
        }

    }

}
