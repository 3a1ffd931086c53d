/*
 * Carries a UserId struct at tag 0, two longs lTid and lSid at tags 1 and 2, and an int game id at
 * tag 3. Its first three tags match OnTVStateReq field for field, and the extra iGameId at tag 3
 * is the only difference.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVStartPanelReq : JceStruct
    {
        private long _lTid = 0;
        private long _lSid = 0;
        /// <summary>
        /// Has no initializer, unlike the two longs, but starts at zero just the same.
        /// </summary>
        private int _iGameId;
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
        public int iGameId
        {
            get { return _iGameId; }
            set { _iGameId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lTid, 1);
            _os.Write(lSid, 2);
            _os.Write(iGameId, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = _is.Read<UserId>(tUserId, 0, false);
            lTid = _is.Read(lTid, 1, false);
            lSid = _is.Read(lSid, 2, false);
            iGameId = _is.Read(iGameId, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUserId, "tUserId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
            _ds.Display(iGameId, "iGameId");
        }
    }
}
