using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Enters the queue of a cloud game.
    /// </summary>
    public sealed class EnterCloudGameQueueReq : JceStruct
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

        private string _sStartupArgs = "";

        public string sStartupArgs
        {
            get { return _sStartupArgs; }
            set { _sStartupArgs = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tId, 0);
            _os.Write(sGameId, 1);
            _os.Write(sStartupArgs, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId)_is.Read(tId, 0, false);
            sGameId = _is.Read(sGameId, 1, false);
            sStartupArgs = _is.Read(sStartupArgs, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(sGameId, "sGameId");
            _ds.Display(sStartupArgs, "sStartupArgs");
        }
    }
}
