using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// An event of a replay point; iEventTemplate 2 carries the bar icon.
    /// </summary>
    public sealed class MatchPlaybackEventInfo : JceStruct
    {
        private int _iEventTemplate = 0;

        public int iEventTemplate
        {
            get { return _iEventTemplate; }
            set { _iEventTemplate = value; }
        }

        private string _sBarIcon = "";

        public string sBarIcon
        {
            get { return _sBarIcon; }
            set { _sBarIcon = value; }
        }

        public List<MatchPlaybackElementInfo> vLeftInfo
        {
            get; set;
        }

        public List<MatchPlaybackElementInfo> vRightInfo
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iEventTemplate, 0);
            _os.Write(sBarIcon, 1);
            _os.Write(vLeftInfo, 2);
            _os.Write(vRightInfo, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iEventTemplate = _is.Read(iEventTemplate, 0, false);
            sBarIcon = _is.Read(sBarIcon, 1, false);
            vLeftInfo = (List<MatchPlaybackElementInfo>)_is.Read(vLeftInfo, 2, false);
            vRightInfo = (List<MatchPlaybackElementInfo>)_is.Read(vRightInfo, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iEventTemplate, "iEventTemplate");
            _ds.Display(sBarIcon, "sBarIcon");
            _ds.Display(vLeftInfo, "vLeftInfo");
            _ds.Display(vRightInfo, "vRightInfo");
        }
    }
}
