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

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPresenterUid, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPresenterUid = _is.Read(lPresenterUid, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }
}
