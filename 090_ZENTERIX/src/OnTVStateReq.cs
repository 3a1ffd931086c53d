/*
 * Carries a UserId struct at tag 0 and the longs lTid and lSid at tags 1 and 2, the same prefix as
 * OnTVStartPanelReq without its game id.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVStateReq : JceStruct
    {
        private long _lTid = 0;
        private long _lSid = 0;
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

        public override void ReadFrom(JceInputStream _is)
        {
            // The UserId read passes the current property, null on a fresh instance, as the value
            // to keep.
            tUserId = _is.Read<UserId>(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUserId, "tUserId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
        }
    }
}
