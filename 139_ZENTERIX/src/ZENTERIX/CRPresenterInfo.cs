using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A presenter in a linked room; iType tells client from host.
    /// </summary>
    public sealed class CRPresenterInfo : JceStruct
    {
        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private long _lTopCid = 0;

        public long lTopCid
        {
            get { return _lTopCid; }
            set { _lTopCid = value; }
        }

        private long _lSubCid = 0;

        public long lSubCid
        {
            get { return _lSubCid; }
            set { _lSubCid = value; }
        }

        private int _iType = 0;

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lPid, 0);
            _os.Write(lTopCid, 1);
            _os.Write(lSubCid, 2);
            _os.Write(iType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lPid = _is.Read(lPid, 0, false);
            lTopCid = _is.Read(lTopCid, 1, false);
            lSubCid = _is.Read(lSubCid, 2, false);
            iType = _is.Read(iType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lPid, "lPid");
            _ds.Display(lTopCid, "lTopCid");
            _ds.Display(lSubCid, "lSubCid");
            _ds.Display(iType, "iType");
        }
    }
}
