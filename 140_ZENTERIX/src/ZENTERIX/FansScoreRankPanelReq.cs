/*
 * Request struct with a UserId, a long id, a badge id and a badge type on tags 0 to 3, written,
 * read and displayed in the same order. FansScoreRankPanelRsp has the same three id and type
 * fields, but places them at tags 2 to 4, so the numbering must not be copied between the two
 * types.
 */
using System.Text;
using Wup.Jce;


namespace ZENTERIX
{
    /// <summary>
    ///  获取用户粉丝增量信息
    /// </summary>
    public sealed class FansScoreRankPanelReq : JceStruct
    {
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        public UserId tUserId { get; set; }
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        long _lPid;
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        public long lPid
        {
            get
            {
                return _lPid;
            }
            set
            {
                _lPid = value;
            }
        }
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        long _lBadgeId;
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        public long lBadgeId
        {
            get
            {
                return _lBadgeId;
            }
            set
            {
                _lBadgeId = value;
            }
        }
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        int _iBadgeType;
        /// <summary>
        ///  获取用户粉丝增量信息
        /// </summary>
        public int iBadgeType
        {
            get
            {
                return _iBadgeType;
            }
            set
            {
                _iBadgeType = value;
            }
        }
        /// <summary>
        /// tUserId goes first as a nested struct through the JceStruct cast. It is null unless
        /// assigned, unlike the numeric fields, which start at 0.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tUserId, 0);
            _os.Write(lPid, 1);
            _os.Write(lBadgeId, 2);
            _os.Write(iBadgeType, 3);
        }
        /// <summary>
        /// Each read falls back to the current value. Missing tags therefore leave lPid, lBadgeId
        /// and iBadgeType at 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            // The result of Read is cast back to UserId, and the existing value stays if tag 0 is
            // absent.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lPid = _is.Read(lPid, 1, false);
            lBadgeId = _is.Read(lBadgeId, 2, false);
            iBadgeType = _is.Read(iBadgeType, 3, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(tUserId, "tUserId");
            _jd.Display(lPid, "lPid");
            _jd.Display(lBadgeId, "lBadgeId");
            _jd.Display(iBadgeType, "iBadgeType");
        }
    }
}
