/*
 * Defines a request/response pair of Jce structs. The request writes a UserId, lPid and an int
 * iDuration at tags 0 to 2, and the response writes a message string at tag 0 and a nested
 * MakeFriendsPKInfo at tag 1. The properties are declared before WriteTo, ReadFrom and Display,
 * but member order has no effect: only the tag numbers in those methods decide the wire layout.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 开始交友PK
    /// </summary>
    public sealed class StartMakeFriendsPKReq : JceStruct{
        /// <summary>
        /// 用户ID
        /// </summary>
        public UserId tId { get; set; }
        /// <summary>
        /// 玩法ID
        /// </summary>
        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }
        /// <summary>
        /// 交友PK玩法的时长
        /// </summary>
        private int _iDuration = 0;
        public int iDuration
        {
            get { return _iDuration; }
            set { _iDuration = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            // iDuration passes through unchanged and no unit is fixed in this code; if no duration
            // is set, the default 0 is written.
            _os.Write(iDuration, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.iDuration = _is.Read(this.iDuration, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.iDuration, "iDuration");
        }
    }

    /// <summary>
    /// 开始交友PK结果
    /// </summary>
    public sealed class StartMakeFriendsPKRsp : JceStruct{
        /// <summary>
        /// 错误描述
        /// </summary>
        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }

        /// <summary>
        /// 交友PK详细数据
        /// </summary>
        public MakeFriendsPKInfo tPKInfo { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
            _os.Write(tPKInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            // tPKInfo is read as optional, so a response carrying only the message leaves tPKInfo
            // as it was, which is null on a fresh instance.
            this.tPKInfo = _is.Read<MakeFriendsPKInfo>(this.tPKInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.tPKInfo, "tPKInfo");
        }
    }
}
