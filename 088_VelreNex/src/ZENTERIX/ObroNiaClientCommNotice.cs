/*
 * Wraps a typed client notice as a Jce structure with an int type under tag 0 and an opaque byte
 * payload under tag 1, and Display prints both fields.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ObroNiaClientCommNotice : JceStruct
    {
        public int iType { get { return _iType; } set { _iType = value; } }
        private int _iType = default;
        public List<byte> vData { get; set; }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iType, 0);
            _os.Write(this.vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iType = _is.Read(this.iType, 0, false);
            // vData starts as null, and if tag 1 is absent it keeps its current value, so a fresh
            // instance still holds null after the read.
            this.vData = _is.Read<List<byte>>(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.vData, "vData");
        }
    }
}
