/*
 * Holds the reply to a bet request: an integer code at tag 0 and a message string at tag 1.
 * WriteTo, ReadFrom and Display handle both fields in that order, and an absent tag decodes to 0
 * or an empty string.
 */
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class BetRsp : JceStruct
    {
        public int iCode { get { return _iCode; } set { _iCode = value; } }
        private int _iCode = 0;

        public string sMsg { get { return _sMsg; } set { _sMsg = value; } }
        private string _sMsg = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCode, 0);
            _os.Write(this.sMsg, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iCode = _is.Read(this.iCode, 0, false);
            this.sMsg = _is.Read(this.sMsg, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, (int)_level);
            _ds.Display(this.iCode, "iCode");
            _ds.Display(this.sMsg, "sMsg");
        }
    }
}
