/*
 * Requests a change of a meeting room's mode as a Jce struct. It holds the caller's UserId at tag
 * 0, the current session id at tag 1, the new mode code at tag 2 and a reason string at tag 3.
 * WriteTo, ReadFrom and Display handle these in the same tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ModifyMeetingRoomModeReq : JceStruct
    {
        private long _lSessionId;
        /// <summary>
        /// iMode carries the requested code. MeetingStat keeps both iMode and iModeV2, but this
        /// request holds a single int, and nothing here checks its value.
        /// </summary>
        private int _iMode;
        private string _sMessage = "";

        /// <summary>
        /// 用户ID
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 当前申请session
        /// </summary>
        public long lSessionId
        {
            get { return _lSessionId; }
            set { _lSessionId = value; }
        }

        /// <summary>
        /// 变更的房间模式
        /// </summary>
        public int iMode
        {
            get { return _iMode; }
            set { _iMode = value; }
        }

        /// <summary>
        /// 变更原因
        /// </summary>
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct) tId, 0);
            _os.Write(lSessionId, 1);
            _os.Write(iMode, 2);
            _os.Write(sMessage, 3, false);
        }

        /// <summary>
        /// Reads are optional, so a missing tag keeps the current value.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lSessionId = _is.Read(lSessionId, 1, false);
            iMode = _is.Read(iMode, 2, false);
            sMessage = _is.Read(sMessage, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lSessionId, "lSessionId");
            _ds.Display(iMode, "iMode");
            _ds.Display(sMessage, "sMessage");
        }
    }
}
