/*
 * Packs a lottery result record for Jce streams: starter and user uids, lSid and lSubSid, a
 * timestamp, a short prize type, and five strings that include both nicknames. Tag numbers do not
 * follow declaration order. WriteTo puts the numeric fields first (tags 0 to 5) and the five
 * strings after them (tags 6 to 10), and ReadFrom and Display follow that same order.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 淘金箱抽奖结果查询数据包
    /// </summary>
    public sealed class TreasureLotteryResultNoticePacket : JceStruct
    {
        private long _lStarterUid = 0;
        private long _lSid = 0;
        private long _lSubSid = 0;
        private long _lTimeStamp = 0;
        private string _sKey = "";
        private string _sCode = "";
        /// <summary>
        /// iPrizeType is a short, so the short overloads of Write and Read handle tag 4. Widening
        /// it to int changes which overload runs.
        /// </summary>
        private short _iPrizeType = 0;
        private long _lUserUid = 0;
        private string _sPrizeName = "";
        private string _sStarterNick = "";
        private string _sUserNick = "";

        /// <summary>
        /// 发起人的UID
        /// </summary>
        public long lStarterUid { get => _lStarterUid; set => _lStarterUid = value; }
        /// <summary>
        /// 发起人所在的SID
        /// </summary>
        public long lSid { get => _lSid; set => _lSid = value; }
        /// <summary>
        /// 发起人所在的SUBSID
        /// </summary>
        public long lSubSid { get => _lSubSid; set => _lSubSid = value; }
        /// <summary>
        /// 发起时间
        /// </summary>
        public long lTimeStamp { get => _lTimeStamp; set => _lTimeStamp = value; }
        /// <summary>
        /// 密钥KEY
        /// </summary>
        public string sKey { get => _sKey; set => _sKey = value; }
        /// <summary>
        /// sCode, iPrizeType and lUserUid carry no doc comment; they map to tags 7, 4 and 5.
        /// </summary>
        public string sCode { get => _sCode; set => _sCode = value; }
        public short iPrizeType { get => _iPrizeType; set => _iPrizeType = value; }
        public long lUserUid { get => _lUserUid; set => _lUserUid = value; }
        /// <summary>
        /// 道具名称或道具的ItemId
        /// </summary>
        public string sPrizeName { get => _sPrizeName; set => _sPrizeName = value; }
        /// <summary>
        /// 发起人昵称
        /// </summary>
        public string sStarterNick { get => _sStarterNick; set => _sStarterNick = value; }
        /// <summary>
        /// 抽中道具的人的昵称
        /// </summary>
        public string sUserNick { get => _sUserNick; set => _sUserNick = value; }

        /// <summary>
        /// As an example of the reordering, sKey is declared fifth but written at tag 6, after
        /// iPrizeType (tag 4) and lUserUid (tag 5). ReadFrom must keep sKey at tag 6, or it picks
        /// up another field's value.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lStarterUid, 0);
            _os.Write(lSid, 1);
            _os.Write(lSubSid, 2);
            _os.Write(lTimeStamp, 3);
            _os.Write(iPrizeType, 4);
            _os.Write(lUserUid, 5);
            _os.Write(sKey, 6, true);
            _os.Write(sCode, 7, true);
            _os.Write(sPrizeName, 8, true);
            _os.Write(sStarterNick, 9, true);
            _os.Write(sUserNick, 10, true);
        }

        /// <summary>
        /// Reads go in ascending tag order, matching WriteTo, and each is optional with the current
        /// field value as its fallback.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lStarterUid = _is.Read(this.lStarterUid, 0, false);
            this.lSid = _is.Read(this.lSid, 1, false);
            this.lSubSid = _is.Read(this.lSubSid, 2, false);
            this.lTimeStamp = _is.Read(this.lTimeStamp, 3, false);
            this.iPrizeType = _is.Read(this.iPrizeType, 4, false);
            this.lUserUid = _is.Read(this.lUserUid, 5, false);
            this.sKey = _is.Read(this.sKey, 6, false);
            this.sCode = _is.Read(this.sCode, 7, false);
            this.sPrizeName = _is.Read(this.sPrizeName, 8, false);
            this.sStarterNick = _is.Read(this.sStarterNick, 9, false);
            this.sUserNick = _is.Read(this.sUserNick, 10, false);
        }

        /// <summary>
        /// Display follows tag order, not declaration order, so sKey appears after lUserUid in the
        /// dump.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lStarterUid, "lStarterUid");
            _ds.Display(this.lSid, "lSid");
            _ds.Display(this.lSubSid, "lSubSid");
            _ds.Display(this.lTimeStamp, "lTimeStamp");
            _ds.Display(this.iPrizeType, "iPrizeType");
            _ds.Display(this.lUserUid, "lUserUid");
            _ds.Display(this.sKey, "sKey");
            _ds.Display(this.sCode, "sCode");
            _ds.Display(this.sPrizeName, "sPrizeName");
            _ds.Display(this.sStarterNick, "sStarterNick");
            _ds.Display(this.sUserNick, "sUserNick");
        }
    }
}
