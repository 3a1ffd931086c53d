using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// User identity sent with most requests. Tags follow MidExtComm.UserId, which carries the same fields; sQIMEI is one more.
    /// </summary>
    public sealed class UserId : JceStruct
    {
        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sGuid = "";

        public string sGuid
        {
            get { return _sGuid; }
            set { _sGuid = value; }
        }

        private string _sToken = "";

        public string sToken
        {
            get { return _sToken; }
            set { _sToken = value; }
        }

        private string _sZenteRixUA = "";

        public string sZenteRixUA
        {
            get { return _sZenteRixUA; }
            set { _sZenteRixUA = value; }
        }

        private string _sCookie = "";

        public string sCookie
        {
            get { return _sCookie; }
            set { _sCookie = value; }
        }

        private int _iTokenType = 0;

        public int iTokenType
        {
            get { return _iTokenType; }
            set { _iTokenType = value; }
        }

        private string _sDeviceInfo = "";

        public string sDeviceInfo
        {
            get { return _sDeviceInfo; }
            set { _sDeviceInfo = value; }
        }

        private string _sQIMEI = "";

        public string sQIMEI
        {
            get { return _sQIMEI; }
            set { _sQIMEI = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(sGuid, 1);
            _os.Write(sToken, 2);
            _os.Write(sZenteRixUA, 3);
            _os.Write(sCookie, 4);
            _os.Write(iTokenType, 5);
            _os.Write(sDeviceInfo, 6);
            _os.Write(sQIMEI, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            sGuid = _is.Read(sGuid, 1, false);
            sToken = _is.Read(sToken, 2, false);
            sZenteRixUA = _is.Read(sZenteRixUA, 3, false);
            sCookie = _is.Read(sCookie, 4, false);
            iTokenType = _is.Read(iTokenType, 5, false);
            sDeviceInfo = _is.Read(sDeviceInfo, 6, false);
            sQIMEI = _is.Read(sQIMEI, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(sGuid, "sGuid");
            _ds.Display(sToken, "sToken");
            _ds.Display(sZenteRixUA, "sZenteRixUA");
            _ds.Display(sCookie, "sCookie");
            _ds.Display(iTokenType, "iTokenType");
            _ds.Display(sDeviceInfo, "sDeviceInfo");
            _ds.Display(sQIMEI, "sQIMEI");
        }
    }
}
