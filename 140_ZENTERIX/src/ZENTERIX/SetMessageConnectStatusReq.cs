/*
 * Builds a request that reports a message connection status for a user in a channel. WriteTo sends
 * the user ID, channel ID and status at tags 0, 1 and 2, and ReadFrom restores them from those
 * tags. When a tag is absent, ReadFrom keeps that field's current value.
 */
using System;
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class SetMessageConnectStatusReq : JceStruct
    {
        public UserId tId { get; set; }

        private Int64 _lPid = 0;

        /// <summary>
        /// 频道ID
        /// </summary>
        public Int64 lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        /// <summary>
        /// Defaults to 0, outside the documented values 1 and 2, until a status is assigned.
        /// </summary>
        private Int32 _iStatus = 0;

        /// <summary>
        /// 连接状态 1--已连接，2--未连接
        /// </summary>
        public Int32 iStatus
        {
            get { return _iStatus; }
            set { _iStatus = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(_lPid, 1);
            _os.Write(_iStatus, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            _lPid = _is.Read(_lPid, 1, false);
            _iStatus = _is.Read(_iStatus, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(_lPid, "lPid");
            _ds.Display(_iStatus, "iStatus");
        }
    }
}
