using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Pushed when new replay points are marked.
    /// </summary>
    public sealed class MatchPlaybackPointNotice : JceStruct
    {
        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        public List<MatchPlaybackPoint> vPoint
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(vPoint, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            vPoint = (List<MatchPlaybackPoint>)_is.Read(vPoint, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(vPoint, "vPoint");
        }
    }
}
