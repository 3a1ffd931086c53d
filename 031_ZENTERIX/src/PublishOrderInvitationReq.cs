/*
 * Request message that packs a caller identity, two long user ids and a requirement struct into
 * tags 0 to 3. WriteTo and ReadFrom walk the same tag order, and the two struct members are handed
 * to the stream as nested structs. Display prints each field by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//发布陪玩邀请消息

    public sealed class PublishOrderInvitationReq : JceStruct {

        /// <summary>
        /// This auto-property has no initializer, so it stays null until it is assigned or read;
        /// the long ids start at 0.
        /// </summary>
        public UserId tId { get; set; }

        private long _lPresenterUid = (long)0;

        public long lPresenterUid {
            get {
                return _lPresenterUid;
            }
            set {
                _lPresenterUid = value;
            }
        }


        private long _lCustomerUid = (long)0;

        public long lCustomerUid {
            get {
                return _lCustomerUid;
            }
            set {
                _lCustomerUid = value;
            }
        }


        public AccompanyOrderRequirement tRequirement { get; set; }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(lCustomerUid, 2);
            _os.Write(tRequirement, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.lPresenterUid = _is.Read(lPresenterUid, 1, false);
            this.lCustomerUid = _is.Read(lCustomerUid, 2, false);
            // The cast is needed because this Read overload returns an untyped object.
            this.tRequirement = (AccompanyOrderRequirement) _is.Read(tRequirement, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lCustomerUid, "lCustomerUid");
            _ds.Display(tRequirement, "tRequirement");
        }


    }
}
