/*
 * Holds a pair of action strings for a bottom-bar entry, sVAction at tag 0 and sHAction at tag 1.
 * Both default to empty strings, both are written with the string flag set to true, and on read
 * both are optional, so a missing tag keeps the current value.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BottomBarAction : JceStruct
    {
        public string sVAction { get { return _sVAction; } set { _sVAction = value; } }
        private string _sVAction = "";

        public string sHAction { get { return _sHAction; } set { _sHAction = value; } }
        private string _sHAction = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sVAction, 0, true);
            _os.Write(this.sHAction, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sVAction = _is.Read(this.sVAction, 0, false);
            this.sHAction = _is.Read(this.sHAction, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.sVAction, "sVAction");
            _ds.Display(this.sHAction, "sHAction");
        }
    }
}
