using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Turns a message session's notification on (iSwitch 1) or off (0) for the user.
    /// </summary>
    public sealed class SwitchMsgNotifyReq : JceStruct
    {
        public UserId tUserId { get; set; } = new UserId();
        public long lId { get; set; } = 0;
        public int iSwitch { get; set; } = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lId, 1);
            _os.Write(iSwitch, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read<UserId>(tUserId, 0, false);
            lId = _is.Read(lId, 1, false);
            iSwitch = _is.Read(iSwitch, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lId, "lId");
            _ds.Display(iSwitch, "iSwitch");
        }
    }
}
