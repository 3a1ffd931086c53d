using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A hero or element shown on a replay point.
    /// </summary>
    public sealed class MatchPlaybackElementInfo : JceStruct
    {
        private bool _bIsBlue = false;

        public bool bIsBlue
        {
            get { return _bIsBlue; }
            set { _bIsBlue = value; }
        }

        private int _iIsDead = 0;

        public int iIsDead
        {
            get { return _iIsDead; }
            set { _iIsDead = value; }
        }

        private string _sElementIcon = "";

        public string sElementIcon
        {
            get { return _sElementIcon; }
            set { _sElementIcon = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsBlue, 0);
            _os.Write(iIsDead, 1);
            _os.Write(sElementIcon, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bIsBlue = _is.Read(bIsBlue, 0, false);
            iIsDead = _is.Read(iIsDead, 1, false);
            sElementIcon = _is.Read(sElementIcon, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bIsBlue, "bIsBlue");
            _ds.Display(iIsDead, "iIsDead");
            _ds.Display(sElementIcon, "sElementIcon");
        }
    }
}
