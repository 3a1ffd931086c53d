using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Keeps a cloud game room alive.
    /// </summary>
    public sealed class CloudGameHeartBeatReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private string _sRoomId = "";

        public string sRoomId
        {
            get { return _sRoomId; }
            set { _sRoomId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sRoomId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sRoomId = _is.Read(sRoomId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sRoomId, "sRoomId");
        }
    }
}
