/*
 * Holds a result code and a text description under JCE tags 0 and 1. WriteTo and ReadFrom must
 * keep the same tag numbers, or the struct no longer reads back what it wrote.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class ACCommRsp : JceStruct
    {
        private int _iRet = 0;
        public int iRet 
        { 
            get { return _iRet; } 
            set { _iRet = value;} 
        }
        private string _sDes = "";
        public string sDes 
        { 
            get { return _sDes; } 
            set { _sDes = value;} 
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iRet, 0);
            _os.Write(sDes, 1, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Passing false marks the tag optional. When the tag is absent, the current value
            // stays, which is 0 or the empty string on a new instance.
            iRet = _is.Read(iRet, 0, false);
            sDes = _is.Read(sDes, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iRet, "iRet");
            _ds.Display(sDes, "sDes");
        }
    }
}
