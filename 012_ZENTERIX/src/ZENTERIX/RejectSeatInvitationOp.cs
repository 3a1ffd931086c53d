/*
 * Defines a request/response pair of Jce structs. The request carries a UserId struct at tag 0,
 * then lPid, the invitation id and the sender uid at tags 1 to 3, while the response carries only
 * a message string at tag 0. Each class serializes through WriteTo, restores through ReadFrom and
 * prints through Display, and the two classes share no state.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 拒绝抱麦邀请的请求
    /// </summary>
    public sealed class RejectOfferSeatInvitationReq : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(lPid, 1);
            _os.Write(sInvitationId, 2, true);
            _os.Write(lSenderUid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.lPid = _is.Read(this.lPid, 1, false);
            this.sInvitationId = _is.Read(this.sInvitationId, 2, false);
            this.lSenderUid = _is.Read(this.lSenderUid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.sInvitationId, "sInvitationId");
            _ds.Display(this.lSenderUid, "lSenderUid");
        }

        /// <summary>
        /// tId has no initializer, so it is null on a new request until it is set or read, unlike
        /// the scalar fields, which have defaults.
        /// </summary>
        public UserId tId { get; set; }

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private string _sInvitationId = "";
        public string sInvitationId
        {
            get { return _sInvitationId; }
            set { _sInvitationId = value; }
        }

        private long _lSenderUid = 0;
        public long lSenderUid
        {
            get { return _lSenderUid; }
            set { _lSenderUid = value; }
        }
    }



    /// <summary>
    /// 拒绝抱麦邀请的回复
    /// </summary>
    public sealed class RejectOfferSeatInvitationRsp : JceStruct{

        /// <summary>
        /// Tag 0 holds a string here but holds the UserId struct in the request, so a buffer must
        /// be read with the class it was written with.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sMessage, 0, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sMessage = _is.Read(this.sMessage, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sMessage, "sMessage");
        }

        private string _sMessage = "";
        public string sMessage
        {
            get { return _sMessage; }
            set { _sMessage = value; }
        }
    };


}
