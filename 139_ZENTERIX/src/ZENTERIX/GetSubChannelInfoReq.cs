using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the sub channels of a channel.
    /// </summary>
    public sealed class GetSubChannelInfoReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lTid = 0;

        public long lTid
        {
            get { return _lTid; }
            set { _lTid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lTid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lTid = _is.Read(lTid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lTid, "lTid");
        }
    }
}
