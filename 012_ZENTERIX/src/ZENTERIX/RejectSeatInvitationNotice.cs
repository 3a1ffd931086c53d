/*
 * A Jce struct of five fields: an invitation id, a sender uid, lPid, an invited uid and notice
 * text at tags 0 to 4. WriteTo, ReadFrom and Display all walk the fields in that same tag order.
 * It shares sInvitationId, lSenderUid and lPid with RejectOfferSeatInvitationReq, but the tags
 * differ between the two structs, so values cannot be matched by tag number.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 抱麦拒绝通知
    /// </summary>
    public sealed class RejectSeatInvitationNotice : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sInvitationId, 0, true);
            _os.Write(lSenderUid, 1);
            _os.Write(lPid, 2);
            _os.Write(lInvitationUid, 3);
            _os.Write(sNotice, 4, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each tag is optional on read. On a fresh instance, sInvitationId and sNotice stay
            // empty strings and the uid fields stay 0 when their tags are absent.
            this.sInvitationId = _is.Read(this.sInvitationId, 0, false);
            this.lSenderUid = _is.Read(this.lSenderUid, 1, false);
            this.lPid = _is.Read(this.lPid, 2, false);
            this.lInvitationUid = _is.Read(this.lInvitationUid, 3, false);
            this.sNotice = _is.Read(this.sNotice, 4, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sInvitationId, "sInvitationId");
            _ds.Display(this.lSenderUid, "lSenderUid");
            _ds.Display(this.lPid, "lPid");
            _ds.Display(this.lInvitationUid, "lInvitationUid");
            _ds.Display(this.sNotice, "sNotice");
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

        private long _lPid = 0;
        public long lPid
        {
            get { return _lPid; }
            set { _lPid = value; }
        }

        private long _lInvitationUid = 0;
        public long lInvitationUid
        {
            get { return _lInvitationUid; }
            set { _lInvitationUid = value; }
        }

        private string _sNotice = "";
        public string sNotice
        {
            get { return _sNotice; }
            set { _sNotice = value; }
        }
    }
}
