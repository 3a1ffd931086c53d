using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Reports a move from one linked room to another.
    /// </summary>
    public sealed class CKRoomUserEnterReq : JceStruct
    {
        public UserId tUserId
        {
            get; set;
        }

        private long _lFromPid = 0;

        public long lFromPid
        {
            get { return _lFromPid; }
            set { _lFromPid = value; }
        }

        private long _lToPid = 0;

        public long lToPid
        {
            get { return _lToPid; }
            set { _lToPid = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tUserId, 0);
            _os.Write(lFromPid, 1);
            _os.Write(lToPid, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tUserId = (UserId)_is.Read(tUserId, 0, false);
            lFromPid = _is.Read(lFromPid, 1, false);
            lToPid = _is.Read(lToPid, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tUserId, "tUserId");
            _ds.Display(lFromPid, "lFromPid");
            _ds.Display(lToPid, "lToPid");
        }
    }
}
