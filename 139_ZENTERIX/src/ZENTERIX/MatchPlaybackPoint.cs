using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A marked point of a match replay; iTime is its offset in the replay window.
    /// </summary>
    public sealed class MatchPlaybackPoint : JceStruct
    {
        private int _iTime = 0;

        public int iTime
        {
            get { return _iTime; }
            set { _iTime = value; }
        }

        private long _lIdentify = 0;

        public long lIdentify
        {
            get { return _lIdentify; }
            set { _lIdentify = value; }
        }

        private int _iPointType = 0;

        public int iPointType
        {
            get { return _iPointType; }
            set { _iPointType = value; }
        }

        private string _sBackground = "";

        public string sBackground
        {
            get { return _sBackground; }
            set { _sBackground = value; }
        }

        public List<MatchPlaybackEventInfo> vEvent
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iTime, 0);
            _os.Write(lIdentify, 1);
            _os.Write(iPointType, 2);
            _os.Write(sBackground, 3);
            _os.Write(vEvent, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iTime = _is.Read(iTime, 0, false);
            lIdentify = _is.Read(lIdentify, 1, false);
            iPointType = _is.Read(iPointType, 2, false);
            sBackground = _is.Read(sBackground, 3, false);
            vEvent = (List<MatchPlaybackEventInfo>)_is.Read(vEvent, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iTime, "iTime");
            _ds.Display(lIdentify, "lIdentify");
            _ds.Display(iPointType, "iPointType");
            _ds.Display(sBackground, "sBackground");
            _ds.Display(vEvent, "vEvent");
        }
    }
}
