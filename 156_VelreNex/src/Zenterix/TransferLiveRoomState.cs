/*
 * Carries one record tied to a target user. It holds the target's uid and nick, a new live id,
 * several int time values, an invite expiry, and integer state and result codes. WriteTo writes
 * the ten fields under tags 0 to 9, and ReadFrom reads the same tags back, each as optional.
 * Display prints every field with its property name for logging.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TransferLiveRoomState : JceStruct
    {
        /// <summary>
        /// The numeric backing fields start at zero; only _sTargetNick has an explicit initializer.
        /// </summary>
        private long _lTargetUid;

        private int _iInviteTime;

        private int _iTokeOverTime;

        private int _iBeginLiveTime;

        private long _lNewLiveId;

        private int _iInviteExpire;

        private int _iState;

        private int _iResult;

        private int _iSuccessTime;

        /// <summary>
        /// Starts as the empty string, so the nick is not null on a new instance and its Read call
        /// has a non-null default.
        /// </summary>
        private string _sTargetNick="";

        public long lTargetUid
        {
            get
            {
                return _lTargetUid;
            }

            set
            {
                _lTargetUid = value;
            }
        }

        public int iInviteTime
        {
            get
            {
                return _iInviteTime;
            }

            set
            {
                _iInviteTime = value;
            }
        }

        public int iTokeOverTime
        {
            get
            {
                return _iTokeOverTime;
            }

            set
            {
                _iTokeOverTime = value;
            }
        }

        public int iBeginLiveTime
        {
            get
            {
                return _iBeginLiveTime;
            }

            set
            {
                _iBeginLiveTime = value;
            }
        }

        public long lNewLiveId
        {
            get
            {
                return _lNewLiveId;
            }

            set
            {
                _lNewLiveId = value;
            }
        }

        public int iInviteExpire
        {
            get
            {
                return _iInviteExpire;
            }

            set
            {
                _iInviteExpire = value;
            }
        }

        /// <summary>
        /// iState and iResult take any int without range checks here, and whatever is set is
        /// written unchanged under tags 6 and 7.
        /// </summary>
        public int iState
        {
            get
            {
                return _iState;
            }

            set
            {
                _iState = value;
            }
        }

        public int iResult
        {
            get
            {
                return _iResult;
            }

            set
            {
                _iResult = value;
            }
        }

        public int iSuccessTime
        {
            get
            {
                return _iSuccessTime;
            }

            set
            {
                _iSuccessTime = value;
            }
        }

        public string sTargetNick
        {
            get
            {
                return _sTargetNick;
            }

            set
            {
                _sTargetNick = value;
            }
        }



        /// <summary>
        /// Longs go under tags 0 and 4, ints under tags 1 to 3 and 5 to 8, and the string under tag
        /// 9. The overload picked by each argument's C# type decides the encoding, so changing a
        /// field's type changes what is written under its tag.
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
            _os.Write(sTargetNick, 9, false);
        }

        /// <summary>
        /// Reads tags 0 to 9 in the ascending order WriteTo emits them, passing each current value
        /// as the default. For example, if the stream lacks tag 9, sTargetNick keeps its previous
        /// value, which is the empty string on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lTargetUid = _is.Read(lTargetUid, 0, false);
            this.iInviteTime = _is.Read(iInviteTime, 1, false);
            this.iTokeOverTime = _is.Read(iTokeOverTime, 2, false);
            this.iBeginLiveTime = _is.Read(iBeginLiveTime, 3, false);
            this.lNewLiveId = _is.Read(lNewLiveId, 4, false);
            this.iInviteExpire = _is.Read(iInviteExpire, 5, false);
            this.iState = _is.Read(iState, 6, false);
            this.iResult = _is.Read(iResult, 7, false);
            this.iSuccessTime = _is.Read(iSuccessTime, 8, false);
            this.sTargetNick = _is.Read(sTargetNick, 9, false);
        }

        /// <summary>
        /// Prints the fields in tag order with labels equal to the property names, indented to
        /// _level so the record can appear inside a larger dump.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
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
