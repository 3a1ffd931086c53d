/*
 * Groups ten fields and moves them through Jce streams: a target uid and nickname, a new live id,
 * five int time-related fields, and state and result codes. WriteTo and ReadFrom both use tags 0
 * to 9 in declaration order, and Display prints the fields by name in that order.
 */
using Wup.Jce;

namespace ZENTERIX {
    public sealed class TransferLiveRoomState : JceStruct
    {
        /// <summary>
        /// Only the uid and the live id are long. The time fields are int, so any value stored in
        /// them must fit in 32 bits.
        /// </summary>
        private long _lTargetUid = 0;
        private int _iInviteTime = 0;
        private int _iTokeOverTime = 0;
        private int _iBeginLiveTime = 0;
        private long _lNewLiveId = 0;
        private int _iInviteExpire = 0;
        /// <summary>
        /// iState and iResult are plain ints with no range check here, so whatever value is set is
        /// written as is.
        /// </summary>
        private int _iState = 0;
        private int _iResult = 0;
        private int _iSuccessTime = 0;
        private string _sTargetNick = "";

        public long lTargetUid { get => _lTargetUid; set => _lTargetUid = value; }
        public int iInviteTime { get => _iInviteTime; set => _iInviteTime = value; }
        public int iTokeOverTime { get => _iTokeOverTime; set => _iTokeOverTime = value; }
        public int iBeginLiveTime { get => _iBeginLiveTime; set => _iBeginLiveTime = value; }
        public long lNewLiveId { get => _lNewLiveId; set => _lNewLiveId = value; }
        public int iInviteExpire { get => _iInviteExpire; set => _iInviteExpire = value; }
        public int iState { get => _iState; set => _iState = value; }
        public int iResult { get => _iResult; set => _iResult = value; }
        public int iSuccessTime { get => _iSuccessTime; set => _iSuccessTime = value; }
        public string sTargetNick { get => _sTargetNick; set => _sTargetNick = value; }

        /// <summary>
        /// Tag numbers follow field declaration order, with the nickname string last at tag 9. A
        /// new field needs a tag above 9 so that existing tags keep their meaning.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lTargetUid, 0);
            _os.Write(iInviteTime, 1);
            _os.Write(iTokeOverTime, 2);
            _os.Write(iBeginLiveTime, 3);
            _os.Write(lNewLiveId, 4);
            _os.Write(iInviteExpire, 5);
            _os.Write(iState, 6);
            _os.Write(iResult, 7);
            _os.Write(iSuccessTime, 8);
            _os.Write(sTargetNick, 9, true);
        }

        /// <summary>
        /// Every tag is optional and falls back to the field's current value. A missing tag 9
        /// therefore leaves sTargetNick at its prior value, which is an empty string on a new
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lTargetUid = _is.Read(this.lTargetUid, 0, false);
            this.iInviteTime = _is.Read(this.iInviteTime, 1, false);
            this.iTokeOverTime = _is.Read(this.iTokeOverTime, 2, false);
            this.iBeginLiveTime = _is.Read(this.iBeginLiveTime, 3, false);
            this.lNewLiveId = _is.Read(this.lNewLiveId, 4, false);
            this.iInviteExpire = _is.Read(this.iInviteExpire, 5, false);
            this.iState = _is.Read(this.iState, 6, false);
            this.iResult = _is.Read(this.iResult, 7, false);
            this.iSuccessTime = _is.Read(this.iSuccessTime, 8, false);
            this.sTargetNick = _is.Read(this.sTargetNick, 9, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lTargetUid, "lTargetUid");
            _ds.Display(this.iInviteTime, "iInviteTime");
            _ds.Display(this.iTokeOverTime, "iTokeOverTime");
            _ds.Display(this.iBeginLiveTime, "iBeginLiveTime");
            _ds.Display(this.lNewLiveId, "lNewLiveId");
            _ds.Display(this.iInviteExpire, "iInviteExpire");
            _ds.Display(this.iState, "iState");
            _ds.Display(this.iResult, "iResult");
            _ds.Display(this.iSuccessTime, "iSuccessTime");
            _ds.Display(this.sTargetNick, "sTargetNick");
        }
    }
}
