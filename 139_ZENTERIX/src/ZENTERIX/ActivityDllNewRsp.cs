using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Where to download the activity module, and its hash.
    /// </summary>
    public sealed partial class ActivityDllNewRsp : JceStruct
    {
        public List<string> vDllUrl
        {
            get; set;
        }

        private string _sHASH = "";

        public string sHASH
        {
            get { return _sHASH; }
            set { _sHASH = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vDllUrl, 0);
            _os.Write(sHASH, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vDllUrl = (List<string>)_is.Read(vDllUrl, 0, false);
            sHASH = _is.Read(sHASH, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vDllUrl, "vDllUrl");
            _ds.Display(sHASH, "sHASH");
        }
    }
}
