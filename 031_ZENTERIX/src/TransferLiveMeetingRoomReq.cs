/*
 * Request carrying a caller identity, a long session id, a long target user id and an int action
 * under tags 0 to 3. WriteTo and ReadFrom use the same tags in the same order, and Display prints
 * each field by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
    public sealed class TransferLiveMeetingRoomReq : JceStruct {

        public UserId tId { get; set; }

        private long _lSessionId = (long)0;

        public long lSessionId {
            get {
                return _lSessionId;
            }
            set {
                _lSessionId = value;
            }
        }


        /// <summary>
        /// Target user id under tag 2. It shares the long type with lSessionId, so only the tag
        /// number keeps the two apart on the wire.
        /// </summary>
        private long _lToUid = (long)0;

        public long lToUid {
            get {
                return _lToUid;
            }
            set {
                _lToUid = value;
            }
        }


        /// <summary>
        /// Int action under tag 3. It starts at 0 and is sent without any check.
        /// </summary>
        private int _iAction = (int)0;

        public int iAction {
            get {
                return _iAction;
            }
            set {
                _iAction = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write(lToUid, 2);
            _os.Write(iAction, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.lSessionId = _is.Read(lSessionId, 1, false);
            this.lToUid = _is.Read(lToUid, 2, false);
            this.iAction = _is.Read(iAction, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(lToUid, "lToUid");
            _ds.Display(iAction, "iAction");
        }


    }
}
