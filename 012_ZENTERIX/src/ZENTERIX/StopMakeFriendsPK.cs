/*
 * Defines a request/response pair of Jce structs. The request writes a UserId and lPid at tags 0
 * and 1. The response writes a message string at tag 0 and a nested MakeFriendsPKInfo at tag 1,
 * the same tags and types as StartMakeFriendsPKRsp, so each of the two response classes can read
 * bytes written by the other.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 结束交友PK
    /// </summary>
    public sealed class StopMakeFriendsPKReq : JceStruct{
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

        public override void WriteTo(JceOutputStream _os)
        {
            // Uses the same tags 0 and 1 as StopMFVirtualPKReq and, unlike StartMakeFriendsPKReq,
            // writes nothing at tag 2.
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
        }
    }

    /// <summary>
    /// 结束交友PK结果
    /// </summary>
    public sealed class StopMakeFriendsPKRsp : JceStruct{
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
            // Both response fields are optional on read, so a reply carrying only tag 0 leaves
            // tPKInfo null on a fresh instance.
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
