/*
 * Encodes a five-field request, tId, lPid, iGid, lPackageId and iSceneType, as tags 0 through 4.
 * ReadFrom must read exactly the tags that WriteTo writes, and Display lists the same fields in
 * the same order. Adding a field means touching all three methods and giving it a new, unused tag.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetExpressionEmoticonUnlockPanelReq : JceStruct {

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

        /// <summary>
        /// Like the other numeric fields it starts at 0, so a request built without setting it
        /// sends 0 under tag 3.
        /// </summary>
        private long _lPackageId = (long)0;
        public long lPackageId {
            get {
                return _lPackageId;
            }
            set {
                _lPackageId = value;
            }
        }

        private int _iSceneType = (int)0;
        public int iSceneType {
            get {
                return _iSceneType;
            }
            set {
                _iSceneType = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(iGid, 2);
            _os.Write(lPackageId, 3);
            _os.Write(iSceneType, 4);
        }

        /// <summary>
        /// Each Read passes the property's current value as the fallback and false for not
        /// required, so a missing tag leaves that property unchanged.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            iGid = _is.Read(iGid, 2, false);
            lPackageId = _is.Read(lPackageId, 3, false);
            iSceneType = _is.Read(iSceneType, 4, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(iGid, "iGid");
            _ds.Display(lPackageId, "lPackageId");
            _ds.Display(iSceneType, "iSceneType");
        }

    }

}
