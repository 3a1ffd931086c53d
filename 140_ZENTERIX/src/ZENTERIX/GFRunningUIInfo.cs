/*
 * Wraps a single string, sCornerUrl, as a JCE struct serialized under tag 0 by WriteTo and
 * ReadFrom, and printed by Display.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GFRunningUIInfo : JceStruct
    {
        private string _sCornerUrl = "";
        public string sCornerUrl
        {
            get { return _sCornerUrl; }
            set { _sCornerUrl = value; }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sCornerUrl, 0, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // If tag 0 is absent, the field keeps its previous value, which is an empty string on
            // a new object.
            sCornerUrl = _is.Read(sCornerUrl, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sCornerUrl, "sCornerUrl");
        }
    }
}
