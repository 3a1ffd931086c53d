using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A user's consume badge; iIsPolished is 0 while the badge shows grey.
    /// </summary>
    public sealed class ConsumeLevelInfo : JceStruct
    {
        private int _iLevel = 0;

        public int iLevel
        {
            get { return _iLevel; }
            set { _iLevel = value; }
        }

        private int _iBadgeStyle = 0;

        public int iBadgeStyle
        {
            get { return _iBadgeStyle; }
            set { _iBadgeStyle = value; }
        }

        private int _iIsPolished = 0;

        public int iIsPolished
        {
            get { return _iIsPolished; }
            set { _iIsPolished = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iLevel, 0);
            _os.Write(iBadgeStyle, 1);
            _os.Write(iIsPolished, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iLevel = _is.Read(iLevel, 0, false);
            iBadgeStyle = _is.Read(iBadgeStyle, 1, false);
            iIsPolished = _is.Read(iIsPolished, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iLevel, "iLevel");
            _ds.Display(iBadgeStyle, "iBadgeStyle");
            _ds.Display(iIsPolished, "iIsPolished");
        }
    }
}
