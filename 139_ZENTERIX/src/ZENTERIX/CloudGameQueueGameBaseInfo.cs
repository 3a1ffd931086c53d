using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The game a queue is for.
    /// </summary>
    public sealed class CloudGameQueueGameBaseInfo : JceStruct
    {
        private string _sGameName = "";

        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        private string _sWebPic = "";

        public string sWebPic
        {
            get { return _sWebPic; }
            set { _sWebPic = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGameName, 0);
            _os.Write(sWebPic, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sGameName = _is.Read(sGameName, 0, false);
            sWebPic = _is.Read(sWebPic, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sGameName, "sGameName");
            _ds.Display(sWebPic, "sWebPic");
        }
    }
}
