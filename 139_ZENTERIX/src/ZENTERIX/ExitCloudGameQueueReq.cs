using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Leaves the queue of a cloud game.
    /// </summary>
    public sealed class ExitCloudGameQueueReq : JceStruct
    {
        public UserId tId
        {
            get; set;
        }

        private string _sGameId = "";

        public string sGameId
        {
            get { return _sGameId; }
            set { _sGameId = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sGameId, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sGameId = _is.Read(sGameId, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sGameId, "sGameId");
        }
    }
}
