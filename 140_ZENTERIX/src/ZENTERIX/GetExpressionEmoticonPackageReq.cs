/*
 * Carries a request of three fields, tId, lPid and iGid, to and from the JCE wire format. WriteTo
 * encodes them under tags 0 to 2, and ReadFrom decodes the same tags back into the properties, so
 * the two methods must keep matching tag numbers. Display prints each field by name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetExpressionEmoticonPackageReq : JceStruct {

        /// <summary>
        /// Starts as null, unlike the numeric fields, which default to 0.
        /// </summary>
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

        private int _iGid = (int)0;
        public int iGid {
            get {
                return _iGid;
            }
            set {
                _iGid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGid, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGid = _is.Read(iGid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGid, "iGid");
        }

    }

}
