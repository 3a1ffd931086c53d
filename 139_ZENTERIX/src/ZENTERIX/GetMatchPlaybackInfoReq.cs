using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Asks for the replay of a live match.
    /// </summary>
    public sealed class GetMatchPlaybackInfoReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private long _lPid = 0;

        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private string _sStreamName = "";

        public string sStreamName
        {
            get { return _sStreamName; }
            set { _sStreamName = value; }
        }

        private int _iBitrate = 0;

        public int iBitrate
        {
            get { return _iBitrate; }
            set { _iBitrate = value; }
        }

        private int _iDurationType = 0;

        public int iDurationType
        {
            get { return _iDurationType; }
            set { _iDurationType = value; }
        }

        private int _iFreeFlag = 0;

        public int iFreeFlag
        {
            get { return _iFreeFlag; }
            set { _iFreeFlag = value; }
        }

        private int _iNeedDotInfo = 0;

        public int iNeedDotInfo
        {
            get { return _iNeedDotInfo; }
            set { _iNeedDotInfo = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(sStreamName, 2);
            _os.Write(iBitrate, 3);
            _os.Write(iDurationType, 4);
            _os.Write(iFreeFlag, 5);
            _os.Write(iNeedDotInfo, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            sStreamName = _is.Read(sStreamName, 2, false);
            iBitrate = _is.Read(iBitrate, 3, false);
            iDurationType = _is.Read(iDurationType, 4, false);
            iFreeFlag = _is.Read(iFreeFlag, 5, false);
            iNeedDotInfo = _is.Read(iNeedDotInfo, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPid, "lPid");
            _ds.Display(sStreamName, "sStreamName");
            _ds.Display(iBitrate, "iBitrate");
            _ds.Display(iDurationType, "iDurationType");
            _ds.Display(iFreeFlag, "iFreeFlag");
            _ds.Display(iNeedDotInfo, "iNeedDotInfo");
        }
    }
}
