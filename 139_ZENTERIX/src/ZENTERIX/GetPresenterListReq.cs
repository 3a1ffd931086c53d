using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the presenters of a channel.
    /// </summary>
    public sealed class GetPresenterListReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lChannelId = 0;

        public long lChannelId
        {
            get { return _lChannelId; }
            set { _lChannelId = value; }
        }

        private long _lSubchannelId = 0;

        public long lSubchannelId
        {
            get { return _lSubchannelId; }
            set { _lSubchannelId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lChannelId, 1);
            _os.Write(lSubchannelId, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lChannelId = _is.Read(lChannelId, 1, false);
            lSubchannelId = _is.Read(lSubchannelId, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lChannelId, "lChannelId");
            _ds.Display(lSubchannelId, "lSubchannelId");
        }
    }
}
