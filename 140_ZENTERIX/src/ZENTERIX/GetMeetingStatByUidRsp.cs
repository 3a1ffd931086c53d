/*
 * Holds a reply of a message string, a LiveMeetingSyncNotice and a RoomBackgroundDetail under tags
 * 0, 1 and 2. ReadFrom mirrors WriteTo, and Display lists the three fields.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX {
    public sealed class GetMeetingStatByUidRsp : JceStruct {

        private string _sMessage = "";
        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }

        /// <summary>
        /// tStat and tDetail are null until assigned or read in, while sMessage starts empty.
        /// </summary>
        public LiveMeetingSyncNotice tStat {
            get;
            set;
        }

        public RoomBackgroundDetail tDetail {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0);
            _os.Write(tStat, 1);
            _os.Write(tDetail, 2);
        }

        /// <summary>
        /// The struct fields need casts back to their declared types; the string field does not.
        /// </summary>
        public override void ReadFrom(JceInputStream _is) {
            sMessage = _is.Read(sMessage, 0, false);
            tStat = (LiveMeetingSyncNotice)_is.Read(tStat, 1, false);
            tDetail = (RoomBackgroundDetail)_is.Read(tDetail, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(tStat, "tStat");
            _ds.Display(tDetail, "tDetail");
        }

    }

}
