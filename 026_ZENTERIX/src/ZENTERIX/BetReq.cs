/*
 * Encodes a bet request as a JCE struct: a nested UserId at tag 0, three long ids, the banker
 * name, amount, odds, unit, bet type, token key and order id at tags 1 to 10. WriteTo, ReadFrom
 * and Display walk the fields in that same tag order, and missing tags on read leave the defaults
 * of 0, 0L or an empty string.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BetReq : JceStruct
    {
        /// <summary>
        /// The nested user id has no initializer, so it is null until assigned or decoded. It is
        /// written at tag 0 as a nested JceStruct.
        /// </summary>
        public UserId tId { get; set; }

        public long lTopSid { get { return _lTopSid; } set { _lTopSid = value; } }
        private long _lTopSid = 0L;

        public long lSubSid { get { return _lSubSid; } set { _lSubSid = value; } }
        private long _lSubSid = 0L;

        public long lPid { get { return _lPid; } set { _lPid = value; } }
        private long _lPid = 0L;

        public string sBankerName { get { return _sBankerName; } set { _sBankerName = value; } }
        private string _sBankerName = "";

        public int iBetAmount { get { return _iBetAmount; } set { _iBetAmount = value; } }
        private int _iBetAmount = 0;

        public int iBetOdds { get { return _iBetOdds; } set { _iBetOdds = value; } }
        private int _iBetOdds = 0;

        public int iGameUnitId { get { return _iGameUnitId; } set { _iGameUnitId = value; } }
        private int _iGameUnitId = 0;

        public int iBetType { get { return _iBetType; } set { _iBetType = value; } }
        private int _iBetType = 0;

        public string sTokencakey { get { return _sTokencakey; } set { _sTokencakey = value; } }
        private string _sTokencakey = "";

        public string sOrderId { get { return _sOrderId; } set { _sOrderId = value; } }
        private string _sOrderId = "";

        /// <summary>
        /// The tag order here must match ReadFrom exactly. BuyBetReq uses the same tags 0 to 3 but
        /// different meanings from tag 4 on, so the two cannot be decoded as each other.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.lTopSid, 1);
            _os.Write(this.lSubSid, 2);
            _os.Write(this.lPid, 3);
            _os.Write(this.sBankerName, 4, true);
            _os.Write(this.iBetAmount, 5);
            _os.Write(this.iBetOdds, 6);
            _os.Write(this.iGameUnitId, 7);
            _os.Write(this.iBetType, 8);
            _os.Write(this.sTokencakey, 9, true);
            _os.Write(this.sOrderId, 10, true);
        }

        /// <summary>
        /// Fields absent from the stream keep their current values because every Read is
        /// non-required and takes the current value as fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The current tId is passed as the template for the nested struct, and the result is
            // cast back to UserId.
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lTopSid = _is.Read(this.lTopSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.lPid = _is.Read(this.lPid, 3, false);
            this.sBankerName = _is.Read(this.sBankerName, 4, false);
            this.iBetAmount = _is.Read(this.iBetAmount, 5, false);
            this.iBetOdds = _is.Read(this.iBetOdds, 6, false);
            this.iGameUnitId = _is.Read(this.iGameUnitId, 7, false);
            this.iBetType = _is.Read(this.iBetType, 8, false);
            this.sTokencakey = _is.Read(this.sTokencakey, 9, false);
            this.sOrderId = _is.Read(this.sOrderId, 10, false);
        }

        /// <summary>
        /// Prints the nested UserId through the generic overload so its own fields appear at a
        /// deeper level, then each scalar by name.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display<UserId>(this.tId, "tId");
            _ds.Display(this.lTopSid, "lTopSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sBankerName, "sBankerName");
            _ds.Display(this.iBetAmount, "iBetAmount");
            _ds.Display(this.iBetOdds, "iBetOdds");
            _ds.Display(this.iGameUnitId, "iGameUnitId");
            _ds.Display(this.iBetType, "iBetType");
            _ds.Display(this.sTokencakey, "sTokencakey");
            _ds.Display(this.sOrderId, "sOrderId");
        }
    }
}
