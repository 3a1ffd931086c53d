/*
 * Encodes a buy-bet request as a JCE struct. It has a nested UserId at tag 0, three long ids at
 * tags 1 to 3, and then the unit id, odds, user name, exchange amount, token key and order id at
 * tags 4 to 9. WriteTo, ReadFrom and Display follow that same tag order, and an absent tag keeps
 * the field's current value.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BuyBetReq : JceStruct
    {
        public UserId tId { get; set; }

        public long lTopSid { get { return _lTopSid; } set { _lTopSid = value; } }
        private long _lTopSid = 0L;

        public long lSubSid { get { return _lSubSid; } set { _lSubSid = value; } }
        private long _lSubSid = 0L;

        public long lPid { get { return _lPid; } set { _lPid = value; } }
        private long _lPid = 0L;

        public int iUnitId { get { return _iUnitId; } set { _iUnitId = value; } }
        private int _iUnitId = 0;

        public int iBetOdds { get { return _iBetOdds; } set { _iBetOdds = value; } }
        private int _iBetOdds = 0;

        public string sUserName { get { return _sUserName; } set { _sUserName = value; } }
        private string _sUserName = "";

        public int iExchangeAmount { get { return _iExchangeAmount; } set { _iExchangeAmount = value; } }
        private int _iExchangeAmount = 0;

        public string sTokencakey { get { return _sTokencakey; } set { _sTokencakey = value; } }
        private string _sTokencakey = "";

        public string sOrderId { get { return _sOrderId; } set { _sOrderId = value; } }
        private string _sOrderId = "";

        /// <summary>
        /// The layout shares tags 0 to 3 with BetReq but diverges afterwards: tag 4 is the integer
        /// iUnitId here but the string sBankerName in BetReq. For that reason each request type
        /// must be decoded with its own ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lTopSid, 1);
            _os.Write(this.lSubSid, 2);
            _os.Write(this.lPid, 3);
            _os.Write(this.iUnitId, 4);
            _os.Write(this.iBetOdds, 5);
            _os.Write(this.sUserName, 6, true);
            _os.Write(this.iExchangeAmount, 7);
            _os.Write(this.sTokencakey, 8, true);
            _os.Write(this.sOrderId, 9, true);
        }

        /// <summary>
        /// Every Read is non-required. tId is cast back from the nested-struct read and stays null
        /// if it was null and tag 0 is absent.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lTopSid = _is.Read(this.lTopSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
            this.iUnitId = _is.Read(this.iUnitId, 4, false);
            this.iBetOdds = _is.Read(this.iBetOdds, 5, false);
            this.sUserName = _is.Read(this.sUserName, 6, false);
            this.iExchangeAmount = _is.Read(this.iExchangeAmount, 7, false);
            this.sTokencakey = _is.Read(this.sTokencakey, 8, false);
            this.sOrderId = _is.Read(this.sOrderId, 9, false);
        }

        /// <summary>
        /// Prints the nested UserId through the generic overload, then every scalar with its name,
        /// at the indentation given by _level.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lTopSid, "lTopSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iUnitId, "iUnitId");
            _ds.Display(this.iBetOdds, "iBetOdds");
            _ds.Display(this.sUserName, "sUserName");
            _ds.Display(this.iExchangeAmount, "iExchangeAmount");
            _ds.Display(this.sTokencakey, "sTokencakey");
            _ds.Display(this.sOrderId, "sOrderId");
        }
    }
}
