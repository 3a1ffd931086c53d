/*
 * Holds a single integer code moved through Jce at tag 0, with WriteTo, ReadFrom and Display each
 * touching only iCode.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class CleanTVBarrage : JceStruct
    {
        public int iCode
        {
            get
            {
                return _iCode;
            }
            set
            {
                _iCode = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Not required; without tag 0 in the stream iCode stays at its current value, 0 on a
            // new instance.
            iCode = _is.Read(iCode, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
        }

        private int _iCode;
    }
}
