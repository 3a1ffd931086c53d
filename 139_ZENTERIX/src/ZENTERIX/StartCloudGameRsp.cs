using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Where a started cloud game runs.
    /// </summary>
    public sealed class StartCloudGameRsp : JceStruct
    {
        private string _sRoomId = "";

        public string sRoomId
        {
            get { return _sRoomId; }
            set { _sRoomId = value; }
        }

        private string _sServerIP = "";

        public string sServerIP
        {
            get { return _sServerIP; }
            set { _sServerIP = value; }
        }

        private int _iServerPort = 0;

        public int iServerPort
        {
            get { return _iServerPort; }
            set { _iServerPort = value; }
        }

        private long _lStreamSessionId = 0;

        public long lStreamSessionId
        {
            get { return _lStreamSessionId; }
            set { _lStreamSessionId = value; }
        }

        private int _iHeartBeatInterval = 0;

        public int iHeartBeatInterval
        {
            get { return _iHeartBeatInterval; }
            set { _iHeartBeatInterval = value; }
        }

        private string _sMessage = "";

        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        public Dictionary<string, string> mpReportParams
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sRoomId, 0);
            _os.Write(sServerIP, 1);
            _os.Write(iServerPort, 2);
            _os.Write(lStreamSessionId, 3);
            _os.Write(iHeartBeatInterval, 4);
            _os.Write(sMessage, 5);
            _os.Write(mpReportParams, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sRoomId = _is.Read(sRoomId, 0, false);
            sServerIP = _is.Read(sServerIP, 1, false);
            iServerPort = _is.Read(iServerPort, 2, false);
            lStreamSessionId = _is.Read(lStreamSessionId, 3, false);
            iHeartBeatInterval = _is.Read(iHeartBeatInterval, 4, false);
            sMessage = _is.Read(sMessage, 5, false);
            mpReportParams = (Dictionary<string, string>)_is.Read(mpReportParams, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sRoomId, "sRoomId");
            _ds.Display(sServerIP, "sServerIP");
            _ds.Display(iServerPort, "iServerPort");
            _ds.Display(lStreamSessionId, "lStreamSessionId");
            _ds.Display(iHeartBeatInterval, "iHeartBeatInterval");
            _ds.Display(sMessage, "sMessage");
            _ds.Display(mpReportParams, "mpReportParams");
        }
    }
}
