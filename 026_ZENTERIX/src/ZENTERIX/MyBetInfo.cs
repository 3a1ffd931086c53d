/*
 * Describes one user's own bet record, per its summary, as eleven Jce fields with tags 0 to 10.
 * The fields are a bet id, a banker name, operation and bet types, an amount, an int exchange
 * amount, odds, a time, a winner name, a game name and a long exchange amount. WriteTo, ReadFrom
 * and Display all handle the fields in that tag order. Every field is a value type or a string
 * initialized to empty, so a new instance has no null members.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0419
#pragma warning disable CS1571
#pragma warning disable CS1587

namespace ZENTERIX
{
    /// <summary>
    /// 用户个人投注信息
    /// </summary>
    /// 
    [global::System.Serializable]
    public sealed partial class MyBetInfo : global::Wup.Jce.JceStruct
    {
        public int iBetId
        {
            get
            {
                return _iBetId;
            }
            set
            {
                _iBetId = value;
            }
        }
        private int _iBetId;
        public string sBankerName
        {
            get
            {
                return _sBankerName;
            }
            set
            {
                _sBankerName = value;
            }
        }
        /// <summary>
        /// Empty by default, like the other two strings, so each string tag has a non-null value to
        /// write on a fresh instance.
        /// </summary>
        private string _sBankerName = "";
        public int iOperationType
        {
            get
            {
                return _iOperationType;
            }
            set
            {
                _iOperationType = value;
            }
        }
        private int _iOperationType;
        public int iBetType
        {
            get
            {
                return _iBetType;
            }
            set
            {
                _iBetType = value;
            }
        }
        private int _iBetType;
        public int iBetAmount
        {
            get
            {
                return _iBetAmount;
            }
            set
            {
                _iBetAmount = value;
            }
        }
        private int _iBetAmount;
        /// <summary>
        /// This int exchange amount at tag 5 exists alongside the long lBetExchangeAmount at tag
        /// 10. Each is written and read on its own, so setting one does not update the other.
        /// </summary>
        public int iBetExchangeAmount
        {
            get
            {
                return _iBetExchangeAmount;
            }
            set
            {
                _iBetExchangeAmount = value;
            }
        }
        private int _iBetExchangeAmount;
        /// <summary>
        /// Odds travel as a plain int. The code applies no scaling, so the value passes through
        /// exactly as the peer sent it.
        /// </summary>
        public int iBetOdds
        {
            get
            {
                return _iBetOdds;
            }
            set
            {
                _iBetOdds = value;
            }
        }
        private int _iBetOdds;
        /// <summary>
        /// Bet time is a long at tag 7; the code attaches no unit or epoch to it.
        /// </summary>
        public long lBetTime
        {
            get
            {
                return _lBetTime;
            }
            set
            {
                _lBetTime = value;
            }
        }
        private long _lBetTime;
        public string sBetWinnerName
        {
            get
            {
                return _sBetWinnerName;
            }
            set
            {
                _sBetWinnerName = value;
            }
        }
        private string _sBetWinnerName = "";
        public string sGameName
        {
            get
            {
                return _sGameName;
            }
            set
            {
                _sGameName = value;
            }
        }
        private string _sGameName = "";
        /// <summary>
        /// Highest tag, 10. Its long range can hold amounts beyond 2147483647, the upper limit of
        /// the int iBetExchangeAmount at tag 5.
        /// </summary>
        public long lBetExchangeAmount
        {
            get
            {
                return _lBetExchangeAmount;
            }
            set
            {
                _lBetExchangeAmount = value;
            }
        }
        private long _lBetExchangeAmount;
        /// <summary>
        /// The three string fields, at tags 1, 8 and 9, are written with an extra true argument;
        /// the eight numeric fields are not.
        /// </summary>
        public override void WriteTo(global::Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iBetId, 0);
            _os.Write(this.sBankerName, 1, true);
            _os.Write(this.iOperationType, 2);
            _os.Write(this.iBetType, 3);
            _os.Write(this.iBetAmount, 4);
            _os.Write(this.iBetExchangeAmount, 5);
            _os.Write(this.iBetOdds, 6);
            _os.Write(this.lBetTime, 7);
            _os.Write(this.sBetWinnerName, 8, true);
            _os.Write(this.sGameName, 9, true);
            _os.Write(this.lBetExchangeAmount, 10);
        }

        /// <summary>
        /// Reads mirror the writes tag for tag. None is marked required: each passes false along
        /// with the field's present value.
        /// </summary>
        public override void ReadFrom(global::Wup.Jce.JceInputStream _is)
        {
            this.iBetId = _is.Read(this.iBetId, 0, false);
            this.sBankerName = _is.Read(this.sBankerName, 1, false);
            this.iOperationType = _is.Read(this.iOperationType, 2, false);
            this.iBetType = _is.Read(this.iBetType, 3, false);
            this.iBetAmount = _is.Read(this.iBetAmount, 4, false);
            this.iBetExchangeAmount = _is.Read(this.iBetExchangeAmount, 5, false);
            this.iBetOdds = _is.Read(this.iBetOdds, 6, false);
            this.lBetTime = _is.Read(this.lBetTime, 7, false);
            this.sBetWinnerName = _is.Read(this.sBetWinnerName, 8, false);
            this.sGameName = _is.Read(this.sGameName, 9, false);
            this.lBetExchangeAmount = _is.Read(this.lBetExchangeAmount, 10, false);
        }
        
        /// <summary>
        /// Labels match the property names one to one, in tag order.
        /// </summary>
        public override void Display(global::System.Text.StringBuilder _os, int _level)
        {
            var _disp = new global::Wup.Jce.JceDisplayer(_os, _level);
            _disp.Display(iBetId, "iBetId");
            _disp.Display(sBankerName, "sBankerName");
            _disp.Display(iOperationType, "iOperationType");
            _disp.Display(iBetType, "iBetType");
            _disp.Display(iBetAmount, "iBetAmount");
            _disp.Display(iBetExchangeAmount, "iBetExchangeAmount");
            _disp.Display(iBetOdds, "iBetOdds");
            _disp.Display(lBetTime, "lBetTime");
            _disp.Display(sBetWinnerName, "sBetWinnerName");
            _disp.Display(sGameName, "sGameName");
            _disp.Display(lBetExchangeAmount, "lBetExchangeAmount");
        }
    }
}
