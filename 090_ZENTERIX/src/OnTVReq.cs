/*
 * Names one game id for a user: a UserId struct at tag 0 and three longs at tags 1 to 3.
 * OnTVStateReq and OnTVStartPanelReq put lTid and lSid at tags 1 and 2; here lOnTVId takes tag 1
 * and pushes them to 2 and 3, so the layouts must not be mixed.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVReq : JceStruct
    {
        private long _lOnTVId = 0;
        private long _lTid = 0;
        private long _lSid = 0;
        /// <summary>
        /// Starts null; only the longs have initial values.
        /// </summary>
        public UserId tUserId { get; set; }
        public long lOnTVId
        {
            get { return _lOnTVId; }
            set { _lOnTVId = value; }
        }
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
            _os.Write(lOnTVId, 1);
            _os.Write(lTid, 2);
            _os.Write(lSid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = _is.Read<UserId>(tUserId, 0, false);
            lOnTVId = _is.Read(lOnTVId, 1, false);
            lTid = _is.Read(lTid, 2, false);
            lSid = _is.Read(lSid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display<UserId>(tUserId, "tUserId");
            _ds.Display(lOnTVId, "lOnTVId");
            _ds.Display(lTid, "lTid");
            _ds.Display(lSid, "lSid");
        }
    }
}
