/*
 * Request with a caller identity under tag 0, a long session id under tag 1 and an int action
 * under tag 2, written, read and displayed in that tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//接管直播间

    public sealed class TakeOverLiveMeetingRoomReq : JceStruct {

        public UserId tId { get; set; }

        /// <summary>
        /// The session id starts at 0 and is read as an optional tag.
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


        /// <summary>
        /// The action code is a plain int that starts at 0. This class gives its values no meaning
        /// and sends whatever is set.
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
            _os.Write(iAction, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.lSessionId = _is.Read(lSessionId, 1, false);
            this.iAction = _is.Read(iAction, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(iAction, "iAction");
        }


    }
}
