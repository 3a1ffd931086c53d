using System.Collections.Generic;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// sNewVersion is backed by a field that starts as "", so it is empty rather than null when tag
    /// 1 is missing.
    /// </summary>
    public class RedTipUpdateNotice : Wup.Jce.JceStruct
    {
        public bool bHasUpdate { get; set; }
        public string sNewVersion
        {
            get
            {
                return _sNewVersion;
            }
            set
            {
                _sNewVersion = value;
            }
        }
        private string _sNewVersion = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            bHasUpdate = _is.Read(bHasUpdate, 0, false);
            sNewVersion = _is.Read(sNewVersion, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(bHasUpdate, 0);
            _os.Write(sNewVersion, 1, false);
        }
    }
}
