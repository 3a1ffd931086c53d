/*
 * Carries tId, lUid and lGuildId through tags 0 to 2. WriteTo encodes them, ReadFrom decodes the
 * same tags into the same properties, and Display prints them.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuildVipIdReq : JceStruct {

        public UserId tId {
            get;
            set;
        }

        /// <summary>
        /// Here tag 1 holds lUid, whereas several sibling requests use tag 1 for lPid; the tag
        /// number alone identifies the field on the wire.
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
        /// Defaults to 0 until set.
        /// </summary>
        private long _lGuildId = (long)0;
        public long lGuildId {
            get {
                return _lGuildId;
            }
            set {
                _lGuildId = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lUid, 1);
            _os.Write(lGuildId, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lUid = _is.Read(lUid, 1, false);
            lGuildId = _is.Read(lGuildId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUid, "lUid");
            _ds.Display(lGuildId, "lGuildId");
        }

    }

}
