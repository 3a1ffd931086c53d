/*
 * Moves tId and lPid between the object and a JCE stream at tags 0 and 1, with Display listing
 * both fields by name.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetGuardianCountReq : JceStruct {

        /// <summary>
        /// Stays null until the caller sets it or ReadFrom fills it.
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

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        /// <summary>
        /// The false flag lets either tag be absent from the input.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
        }

    }

}
