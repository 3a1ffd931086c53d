/*
 * Request carrying a caller identity under tag 0 and a long user id under tag 1, with matching
 * WriteTo, ReadFrom and Display. The id field starts at 0 and the identity at null.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//停止发布陪玩邀请消息

    public sealed class StopOrderInvitationReq : JceStruct {

        public UserId tId { get; set; }

        /// <summary>
        /// Same tag, 1, and same type as lPresenterUid in PublishOrderInvitationReq, though the two
        /// messages are separate types.
        /// </summary>
        private long _lPresenterUid = (long)0;

        public long lPresenterUid {
            get {
                return _lPresenterUid;
            }
            set {
                _lPresenterUid = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.lPresenterUid = _is.Read(lPresenterUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }


    }
}
