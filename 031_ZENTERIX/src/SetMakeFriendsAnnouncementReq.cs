/*
 * Request with a caller identity under tag 0 and an announcement string under tag 1. WriteTo,
 * ReadFrom and Display handle both in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//设置交友房公告

    public sealed class SetMakeFriendsAnnouncementReq : JceStruct {

        public UserId tId { get; set; }

        /// <summary>
        /// Starts as "". When tag 1 is missing from the input, ReadFrom leaves the current value in
        /// place.
        /// </summary>
        private string _sAnnouncement = "";

        public string sAnnouncement {
            get {
                return _sAnnouncement;
            }
            set {
                _sAnnouncement = value;
            }
        }


        public override void WriteTo(JceOutputStream _os) {
            _os.Write(tId, 0);
            _os.Write(sAnnouncement, 1, false);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.tId = (UserId) _is.Read(tId, 0, false);
            this.sAnnouncement = _is.Read(sAnnouncement, 1, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sAnnouncement, "sAnnouncement");
        }


    }
}
