using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Ids an advert is shown to or hidden from.
    /// </summary>
    public sealed class BlackWhiteListDetail : JceStruct
    {
        private int _iType = 0;

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        private int _iDemision = 0;

        public int iDemision
        {
            get { return _iDemision; }
            set { _iDemision = value; }
        }

        public List<string> vIds
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(iDemision, 1);
            _os.Write(vIds, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(iType, 0, false);
            iDemision = _is.Read(iDemision, 1, false);
            vIds = (List<string>)_is.Read(vIds, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iType, "iType");
            _ds.Display(iDemision, "iDemision");
            _ds.Display(vIds, "vIds");
        }
    }
}
