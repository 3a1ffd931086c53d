/*
 * Decoration entry pairing an integer type with a byte list, under Jce tags 0 and 1. Nothing here
 * interprets vData or checks it against iType.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MomentDecorationItem : JceStruct
    {
        private int _iType = (int)0;
        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        /// <summary>
        /// vData starts null, while iType starts at 0.
        /// </summary>
        public List<byte> vData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iType, 0);
            _os.Write(vData, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iType = _is.Read(this.iType, 0, false);
            vData = (List<byte>)_is.Read(this.vData, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iType, "iType");
            _ds.Display(this.vData, "vData");
        }
    }
}
