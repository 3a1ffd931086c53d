/*
 * Response to a seat invitation: a message text under tag 0 and an invitation id string under tag
 * 1. Both are serialized, read and printed in that order.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    /// <summary>
    /// 发送主播座位邀请返回值
    /// </summary>
    public sealed class SendOfferSeatInvitationRsp : Wup.Jce.JceStruct
    {
        #region 变量
        /// <summary>
        /// (必选字段) 移动端使用的消息文本
        /// </summary>
        private string _sMessage = "";
        /// <summary>
        /// (必选字段) 上下座消息ID，用于关联上下座操作中存在的相关用户
        /// </summary>
        private string _sInvitationId = "";
        #endregion
        #region 属性
        /// <summary>
        /// <para>(必选字段) 移动端使用的消息文本</para>
        /// </summary>
        public string sMessage
        {
            get
            {
                return _sMessage;
            }
            set
            {
                _sMessage = value;
            }
        }

        /// <summary>
        /// <para>(必选字段) 上下座消息ID，用于关联上下座操作中存在的相关用户</para>
        /// </summary>
        public string sInvitationId
        {
            get
            {
                return _sInvitationId;
            }
            set
            {
                _sInvitationId = value;
            }
        }

        #endregion
        #region 函数
        /// <summary>
        /// Both fields are strings, and both take the extra true argument.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.sMessage, 0, true);
            _os.Write(this.sInvitationId, 1, true);
        }
        /// <summary>
        /// Both strings start empty rather than null, so a stream missing either tag leaves an
        /// empty string on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
            this.sInvitationId = _is.Read(this.sInvitationId, 1, false);
        }
        public override void Display(StringBuilder _os, int _level) 
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
            _ds.Display(this.sInvitationId, "sInvitationId");
        }
        #endregion
    }
}
