/*
 * Jce message that carries a user identity struct under tag 0 and a long id under tag 1. WriteTo
 * and ReadFrom must use the same tag numbers so that a peer decodes each value into the field it
 * was written from. Display prints both fields by name.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//获取用户的直播中的公告

    public sealed class LiveAnnouncementFetchReq : JceStruct {

        public UserId tId { get; set; }

        private long _lUId = (long)0;

        public long lUId {
            get {
                return _lUId;
            }
            set {
                _lUId = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(lUId, 1);
        }

        public override void ReadFrom(JceInputStream _is) {
            // Reads pass false as the third argument, so the field is not required: when a tag is
            // absent, the property keeps the value passed in.
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.lUId = _is.Read(lUId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lUId, "lUId");
        }


    }
}
