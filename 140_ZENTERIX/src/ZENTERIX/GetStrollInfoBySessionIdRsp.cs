/*
 * Response for a lookup by session id, carried as a JCE struct. It holds a message, pid and live
 * id, the session id and broadcast group, a status, begin and end times, and two StrollItem
 * entries. WriteTo puts the strings and numbers at tags 0 to 7 and the two nested items at tags 8
 * and 9. ReadFrom mirrors the same tag-to-field map and casts the nested results to StrollItem.
 * Display prints the fields in tag order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// 通过sessionId查询轮播报告
    /// </summary>
    public sealed class GetStrollInfoBySessionIdRsp : JceStruct
    {
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
        private long _lPid;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        private long _lLiveId;
        public long lLiveId
        {
            get { return _lLiveId; }
            set { _lLiveId = value; }
        }
        private string _sSessionId = "";
        public string sSessionId
        {
            get { return _sSessionId; }
            set { _sSessionId = value; }
        }
        private string _sBroadcastGroup = "";
        public string sBroadcastGroup
        {
            get { return _sBroadcastGroup; }
            set { _sBroadcastGroup = value; }
        }
        /// <summary>
        /// iStatus is a plain int passed through at tag 5, and this class gives its values no
        /// meaning.
        /// </summary>
        private int _iStatus;
        public int iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }
        /// <summary>
        /// lBeginTime and lEndTime travel as plain longs at tags 6 and 7, and nothing here checks
        /// that the begin time comes before the end time.
        /// </summary>
        private long _lBeginTime;
        public long lBeginTime
        {
            get { return _lBeginTime; }
            set { _lBeginTime = value; }
        }
        private long _lEndTime;
        public long lEndTime
        {
            get { return _lEndTime; }
            set { _lEndTime = value; }
        }
        /// <summary>
        /// Both StrollItem properties are null until they are assigned or read, because default!
        /// only suppresses the nullable warning.
        /// </summary>
        public StrollItem tItemHome { get; set; } = default!;
        public StrollItem tItemLatest { get; set; } = default!;
        /// <summary>
        /// Fields are written in ascending tag order from 0 to 9, which matches their declaration
        /// order.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(lPid, 1);
            _os.Write(lLiveId, 2);
            _os.Write(sSessionId, 3, true);
            _os.Write(sBroadcastGroup, 4, true);
            _os.Write(iStatus, 5);
            _os.Write(lBeginTime, 6);
            _os.Write(lEndTime, 7);
            _os.Write(tItemHome, 8);
            _os.Write(tItemLatest, 9);
        }
        /// <summary>
        /// Every read uses the required flag false, so a sender may omit any field, and an omitted
        /// field keeps the value it had before ReadFrom.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sMessage = _is.Read(sMessage, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lLiveId = _is.Read(lLiveId, 2, false);
            sSessionId = _is.Read(sSessionId, 3, false);
            sBroadcastGroup = _is.Read(sBroadcastGroup, 4, false);
            iStatus = _is.Read(iStatus, 5, false);
            lBeginTime = _is.Read(lBeginTime, 6, false);
            lEndTime = _is.Read(lEndTime, 7, false);
            // The cast is needed because a struct read returns a base type, and tItemHome and
            // tItemLatest must stay at tags 8 and 9 to match WriteTo.
            tItemHome = (StrollItem)_is.Read(tItemHome, 8, false);
            tItemLatest = (StrollItem)_is.Read(tItemLatest, 9, false);
        }
        /// <summary>
        /// Display prints the same ten fields in tag order, and the label strings match the
        /// property names.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(lPid, "lPid");
            _ds.Display(lLiveId, "lLiveId");
            _ds.Display(sSessionId, "sSessionId");
            _ds.Display(sBroadcastGroup, "sBroadcastGroup");
            _ds.Display(iStatus, "iStatus");
            _ds.Display(lBeginTime, "lBeginTime");
            _ds.Display(lEndTime, "lEndTime");
            _ds.Display(tItemHome, "tItemHome");
            _ds.Display(tItemLatest, "tItemLatest");
        }
    }
}
