/*
 * Request to invite a user to a streamer's seat. It carries the caller's UserId (tag 0), the
 * streamer id (tag 1) and the invited user's UID (tag 2), and WriteTo, ReadFrom and Display walk
 * these three fields in the same order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 用户发送主播座位邀请的请求
    /// </summary>
    public sealed class SendOfferSeatInvitationReq : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// (必选字段) 用户的UID和TOKEN
        /// </summary>
        public UserId tId { get; set; }
        /// <summary>
        /// (必选字段) 主播ID
        /// </summary>
        private long _lPid;
        /// <summary>
        /// (必选字段) 被邀请用户UID
        /// </summary>
        private long _lInvitationUid;
        #endregion
        #region 属性
        /// <summary>
        /// <para>(必选字段) 主播ID</para>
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
        /// <para>(必选字段) 被邀请用户UID</para>
        /// </summary>
        public long lInvitationUid
        {
            get
            {
                return _lInvitationUid;
            }
            set
            {
                _lInvitationUid = value;
            }
        }

        #endregion
        #region 函数
        /// <summary>
        /// There are no string fields here, so every call uses the overload chosen by the field's
        /// type. tId starts null on a new instance.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.lPid, 1);
            _os.Write(this.lInvitationUid, 2);
        }
        /// <summary>
        /// Both ids fall back to their current values when their tags are missing, which is 0 on a
        /// new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.lInvitationUid = _is.Read(this.lInvitationUid, 2, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lInvitationUid, "lInvitationUid");
        }
        #endregion
    }
}
