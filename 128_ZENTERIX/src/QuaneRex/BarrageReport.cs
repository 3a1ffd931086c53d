/*
 * Carries a single X/Y point as two integers in Jce tags 0 and 1. WriteTo and ReadFrom use the
 * same two tags, and Display prints both values by name.
 */
using System.Text;
using Wup.Jce;
namespace QuaneRex
{
    public sealed class BarrageReport : JceStruct
    {
        public BarrageReport()
        {
        }
        public int iPointX
        {
            get
            {
                return _iPointX;
            }
            set
            {
                _iPointX = value;
            }
        }
        public int iPointY
        {
            get
            {
                return _iPointY;
            }
            set
            {
                _iPointY = value;
            }
        }
        public override void WriteTo(JceOutputStream _os)
        {
            // iPointX is tag 0 and iPointY tag 1; swapping one side alone would swap the
            // coordinates on decode.
            _os.Write(iPointX, 0);
            _os.Write(iPointY, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Each read falls back to the field's current value, 0 on a new instance.
            iPointX = _is.Read(iPointX, 0, false);
            iPointY = _is.Read(iPointY, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPointX, "iPointX");
            _ds.Display(iPointY, "iPointY");
        }

        private int _iPointX;
        private int _iPointY;
    }
}
