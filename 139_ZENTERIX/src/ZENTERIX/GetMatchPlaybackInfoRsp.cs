using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The replay of a live match; fDuration is its length in seconds.
    /// </summary>
    public sealed class GetMatchPlaybackInfoRsp : JceStruct
    {
        private string _sUrl = "";

        public string sUrl
        {
            get { return _sUrl; }
            set { _sUrl = value; }
        }

        private float _fDuration = 0;

        public float fDuration
        {
            get { return _fDuration; }
            set { _fDuration = value; }
        }

        public List<MatchPlaybackPoint> vPoint
        {
            get; set;
        }

        public List<IXRANIA.VideoStreamInfo> vStreams
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sUrl, 0);
            _os.Write(fDuration, 1);
            _os.Write(vPoint, 2);
            _os.Write(vStreams, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sUrl = _is.Read(sUrl, 0, false);
            fDuration = _is.Read(fDuration, 1, false);
            vPoint = (List<MatchPlaybackPoint>)_is.Read(vPoint, 2, false);
            vStreams = (List<IXRANIA.VideoStreamInfo>)_is.Read(vStreams, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sUrl, "sUrl");
            _ds.Display(fDuration, "fDuration");
            _ds.Display(vPoint, "vPoint");
            _ds.Display(vStreams, "vStreams");
        }
    }
}
