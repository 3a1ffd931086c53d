/*
 * Carries a numeric type and a token string as a Jce structure, written and read under tags 0 and
 * 1 and printed by field name for debugging.
 */
using System.Text;
using Wup.Jce;

namespace CYLANIA
{
    public sealed class AuthToken : JceStruct
    {
        public int iType { get { return _iType; } set { _iType = value; } }
        private int _iType = default;
        public string sToken { get { return _sToken; } set { _sToken = value; } }
        private string _sToken = "";


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.sToken, 1, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the field's current value as the fallback and marks the tag as not
            // required, so a missing tag leaves the field unchanged.
            this.iType = _is.Read(this.iType, 0, false);
            this.sToken = _is.Read(this.sToken, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.sToken, "sToken");
        }
    }
}
