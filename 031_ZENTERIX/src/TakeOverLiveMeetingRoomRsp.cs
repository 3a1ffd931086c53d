/*
 * Response holding a string under tag 0, a long new session id under tag 1, and two nested
 * structs: a BeginLiveReq under tag 2 and a BeginLiveRsp under tag 3. WriteTo and ReadFrom use
 * those tags, casting the nested results back to their types, and Display prints the four fields.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX {
//接管直播间

    public sealed class TakeOverLiveMeetingRoomRsp : JceStruct {

        private string _sMessage = "";

        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }


        private long _lNewSessionId = (long)0;

        public long lNewSessionId {
            get {
                return _lNewSessionId;
            }
            set {
                _lNewSessionId = value;
            }
        }


        /// <summary>
        /// The nested request and response structs have no initializer and stay null until assigned
        /// or decoded. The string and long fields start at "" and 0.
        /// </summary>
        public BeginLiveReq tBeginLiveReq { get; set; }

        public BeginLiveRsp tBeginLiveRsp { get; set; }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0, false);
            _os.Write(lNewSessionId, 1);
            _os.Write(tBeginLiveReq, 2);
            _os.Write(tBeginLiveRsp, 3);
        }

        public override void ReadFrom(JceInputStream _is) {
            this.sMessage = _is.Read(sMessage, 0, false);
            this.lNewSessionId = _is.Read(lNewSessionId, 1, false);
            this.tBeginLiveReq = (BeginLiveReq) _is.Read(tBeginLiveReq, 2, false);
            this.tBeginLiveRsp = (BeginLiveRsp) _is.Read(tBeginLiveRsp, 3, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(lNewSessionId, "lNewSessionId");
            _ds.Display(tBeginLiveReq, "tBeginLiveReq");
            _ds.Display(tBeginLiveRsp, "tBeginLiveRsp");
        }


    }
}
