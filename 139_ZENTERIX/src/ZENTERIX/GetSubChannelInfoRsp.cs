using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A channel and its sub channels.
    /// </summary>
    public sealed class GetSubChannelInfoRsp : JceStruct
    {
        public List<SubChannelInfo> vInfos
        {
            get; set;
        }

        private string _sName = "";

        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        private string _sLogo = "";

        public string sLogo
        {
            get { return _sLogo; }
            set { _sLogo = value; }
        }

        private long _lSTid = 0;

        public long lSTid
        {
            get { return _lSTid; }
            set { _lSTid = value; }
        }

        private int _iPtSign = 0;

        public int iPtSign
        {
            get { return _iPtSign; }
            set { _iPtSign = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vInfos, 0);
            _os.Write(sName, 1);
            _os.Write(sLogo, 2);
            _os.Write(lSTid, 3);
            _os.Write(iPtSign, 4);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vInfos = (List<SubChannelInfo>)_is.Read(vInfos, 0, false);
            sName = _is.Read(sName, 1, false);
            sLogo = _is.Read(sLogo, 2, false);
            lSTid = _is.Read(lSTid, 3, false);
            iPtSign = _is.Read(iPtSign, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vInfos, "vInfos");
            _ds.Display(sName, "sName");
            _ds.Display(sLogo, "sLogo");
            _ds.Display(lSTid, "lSTid");
            _ds.Display(iPtSign, "iPtSign");
        }
    }
}
