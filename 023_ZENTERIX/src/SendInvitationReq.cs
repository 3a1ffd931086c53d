/*
 * Pairs a nested UserId at JCE tag 0 with an InvitationInfo at tag 1 and moves both through a JCE
 * stream. Neither property has an initializer, so both are null until assigned or read back.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SendInvitationReq : JceStruct
    {
        public UserId tUserId
        {
            get;
            set;
        }

        public InvitationInfo tMsgInfo
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(tMsgInfo, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each nested read is cast back to its own type.
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            tMsgInfo = (InvitationInfo)_is.Read(tMsgInfo, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(tUserId, "tUserId");
            jceDisplayer.Display(tMsgInfo, "tMsgInfo");
        }
    }
}
