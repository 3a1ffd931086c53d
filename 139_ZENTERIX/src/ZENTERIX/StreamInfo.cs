using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// One CDN line of a live stream: its URLs, anti-codes and the priority the player picks lines by.
    /// </summary>
    public sealed class StreamInfo : JceStruct
    {
        private string _sCdnType = "";

        public string sCdnType
        {
            get { return _sCdnType; }
            set { _sCdnType = value; }
        }

        private long _lPresenterUid = 0;

        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        private string _sStreamName = "";

        public string sStreamName
        {
            get { return _sStreamName; }
            set { _sStreamName = value; }
        }

        private string _sFlvUrl = "";

        public string sFlvUrl
        {
            get { return _sFlvUrl; }
            set { _sFlvUrl = value; }
        }

        private string _sFlvUrlSuffix = "";

        public string sFlvUrlSuffix
        {
            get { return _sFlvUrlSuffix; }
            set { _sFlvUrlSuffix = value; }
        }

        private string _sFlvAntiCode = "";

        public string sFlvAntiCode
        {
            get { return _sFlvAntiCode; }
            set { _sFlvAntiCode = value; }
        }

        private string _sP2pUrl = "";

        public string sP2pUrl
        {
            get { return _sP2pUrl; }
            set { _sP2pUrl = value; }
        }

        private string _sP2pUrlSuffix = "";

        public string sP2pUrlSuffix
        {
            get { return _sP2pUrlSuffix; }
            set { _sP2pUrlSuffix = value; }
        }

        private string _sP2pAntiCode = "";

        public string sP2pAntiCode
        {
            get { return _sP2pAntiCode; }
            set { _sP2pAntiCode = value; }
        }

        private long _lFreeFlag = 0;

        public long lFreeFlag
        {
            get { return _lFreeFlag; }
            set { _lFreeFlag = value; }
        }

        private int _iIsHEVCSupport = 0;

        public int iIsHEVCSupport
        {
            get { return _iIsHEVCSupport; }
            set { _iIsHEVCSupport = value; }
        }

        private int _iIsP2PSupport = 0;

        public int iIsP2PSupport
        {
            get { return _iIsP2PSupport; }
            set { _iIsP2PSupport = value; }
        }

        private int _iLineIndex = 0;

        public int iLineIndex
        {
            get { return _iLineIndex; }
            set { _iLineIndex = value; }
        }

        private int _iPCPriorityRate = 0;

        public int iPCPriorityRate
        {
            get { return _iPCPriorityRate; }
            set { _iPCPriorityRate = value; }
        }

        public List<string> vFlvIPList
        {
            get; set;
        }

        public List<string> vP2pIPList
        {
            get; set;
        }

        public Dictionary<string, string> mpExtArgs
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sCdnType, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(sStreamName, 2);
            _os.Write(sFlvUrl, 3);
            _os.Write(sFlvUrlSuffix, 4);
            _os.Write(sFlvAntiCode, 5);
            _os.Write(sP2pUrl, 6);
            _os.Write(sP2pUrlSuffix, 7);
            _os.Write(sP2pAntiCode, 8);
            _os.Write(lFreeFlag, 9);
            _os.Write(iIsHEVCSupport, 10);
            _os.Write(iIsP2PSupport, 11);
            _os.Write(iLineIndex, 12);
            _os.Write(iPCPriorityRate, 13);
            _os.Write(vFlvIPList, 14);
            _os.Write(vP2pIPList, 15);
            _os.Write(mpExtArgs, 16);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sCdnType = _is.Read(sCdnType, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            sStreamName = _is.Read(sStreamName, 2, false);
            sFlvUrl = _is.Read(sFlvUrl, 3, false);
            sFlvUrlSuffix = _is.Read(sFlvUrlSuffix, 4, false);
            sFlvAntiCode = _is.Read(sFlvAntiCode, 5, false);
            sP2pUrl = _is.Read(sP2pUrl, 6, false);
            sP2pUrlSuffix = _is.Read(sP2pUrlSuffix, 7, false);
            sP2pAntiCode = _is.Read(sP2pAntiCode, 8, false);
            lFreeFlag = _is.Read(lFreeFlag, 9, false);
            iIsHEVCSupport = _is.Read(iIsHEVCSupport, 10, false);
            iIsP2PSupport = _is.Read(iIsP2PSupport, 11, false);
            iLineIndex = _is.Read(iLineIndex, 12, false);
            iPCPriorityRate = _is.Read(iPCPriorityRate, 13, false);
            vFlvIPList = (List<string>)_is.Read(vFlvIPList, 14, false);
            vP2pIPList = (List<string>)_is.Read(vP2pIPList, 15, false);
            mpExtArgs = (Dictionary<string, string>)_is.Read(mpExtArgs, 16, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sCdnType, "sCdnType");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(sFlvUrl, "sFlvUrl");
            _ds.Display(sFlvUrlSuffix, "sFlvUrlSuffix");
            _ds.Display(sFlvAntiCode, "sFlvAntiCode");
            _ds.Display(sP2pUrl, "sP2pUrl");
            _ds.Display(sP2pUrlSuffix, "sP2pUrlSuffix");
            _ds.Display(sP2pAntiCode, "sP2pAntiCode");
            _ds.Display(lFreeFlag, "lFreeFlag");
            _ds.Display(iIsHEVCSupport, "iIsHEVCSupport");
            _ds.Display(iIsP2PSupport, "iIsP2PSupport");
            _ds.Display(iLineIndex, "iLineIndex");
            _ds.Display(iPCPriorityRate, "iPCPriorityRate");
            _ds.Display(vFlvIPList, "vFlvIPList");
            _ds.Display(vP2pIPList, "vP2pIPList");
            _ds.Display(mpExtArgs, "mpExtArgs");
        }
    }
}
