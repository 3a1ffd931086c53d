using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// liveui.modPresenterList: changes the live presenter list (iModType) for the invitee.
    /// </summary>
    public sealed class ModPresenterListReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        public int iModType
        {
            get; set;
        }

        public long lInviteeUid
        {
            get; set;
        }

        public long lPresenterUid
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(iModType, 1);
            _os.Write(lInviteeUid, 2);
            _os.Write(lPresenterUid, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            iModType = _is.Read(iModType, 1, false);
            lInviteeUid = _is.Read(lInviteeUid, 2, false);
            lPresenterUid = _is.Read(lPresenterUid, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(iModType, "iModType");
            _ds.Display(lInviteeUid, "lInviteeUid");
            _ds.Display(lPresenterUid, "lPresenterUid");
        }
    }
}
