using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Progress of collecting gift chips.
    /// </summary>
    public sealed class GiftChipInfo : JceStruct
    {
        private int _iChipCount = 0;

        public int iChipCount
        {
            get { return _iChipCount; }
            set { _iChipCount = value; }
        }

        private int _iChipMax = 0;

        public int iChipMax
        {
            get { return _iChipMax; }
            set { _iChipMax = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iChipCount, 0);
            _os.Write(iChipMax, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iChipCount = _is.Read(iChipCount, 0, false);
            iChipMax = _is.Read(iChipMax, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iChipCount, "iChipCount");
            _ds.Display(iChipMax, "iChipMax");
        }
    }
}
