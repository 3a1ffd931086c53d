using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Sent when a presenter ends the live.
    /// </summary>
    public sealed class EndLiveNotice : JceStruct
    {
        private long _lPresenterUid = 0;

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        /// <summary>The live that ended (118's proxy ends only its own).</summary>
        public long lLiveId { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
            _os.Write(lLiveId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
            lLiveId = _is.Read(lLiveId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lLiveId, "lLiveId");
        }
    }
}
