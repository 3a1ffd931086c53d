using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the live state of a channel.
    /// </summary>
    public sealed class GetLivingInfoByChannelReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lTopSid = 0;

        public long lTopSid
        {
            get { return _lTopSid; }
            set { _lTopSid = value; }
        }

        private long _lSubSid = 0;

        public long lSubSid
        {
            get { return _lSubSid; }
            set { _lSubSid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTopSid, 1);
            _os.Write(lSubSid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTopSid = _is.Read(lTopSid, 1, false);
            lSubSid = _is.Read(lSubSid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTopSid, "lTopSid");
            _ds.Display(lSubSid, "lSubSid");
        }
    }
}
