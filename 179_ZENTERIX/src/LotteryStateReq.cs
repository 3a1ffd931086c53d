/*
 * Carries a user identity plus topid and subid for a lottery state query, as Jce tags 0, 1 and 2.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class LotteryStateReq : JceStruct
    {
        // topid
        private long _lTid;
        // subid
        private long _lSid;

        /// <summary>
        /// Nested identity at tag 0, null until assigned or read.
        /// </summary>
        public UserId tUserId { get; set; }

        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        public long lSid
        {
            get { return _lSid; }
            set { _lSid = value; }
        }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(tUserId, 0);
        _os.Write(lTid, 1);
        _os.Write(lSid, 2);
    }

    /// <summary>
    /// Reads the tags in the order WriteTo writes them. Changing the numbers on one side only
    /// breaks the pairing of fields.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
        tUserId = (UserId) _is.Read(tUserId, 0, false);
        lTid = (long)_is.Read(lTid, 1, false);
        lSid = (long)_is.Read(lSid, 2, false);
    }

    public override void Display(System.Text.StringBuilder _os, int _level)
    {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(tUserId, "tUserId");
        _ds.Display(lTid, "lTid");
        _ds.Display(lSid, "lSid");
    }

    }
}
