using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// An item given with a badge.
    /// </summary>
    public sealed class BadgeItemDetail : JceStruct
    {
        private int _iItemType = 0;

        public int iItemType
        {
            get { return _iItemType; }
            set { _iItemType = value; }
        }

        private int _iItemCount = 0;

        public int iItemCount
        {
            get { return _iItemCount; }
            set { _iItemCount = value; }
        }

        private int _iGreenBeanPrice = 0;

        public int iGreenBeanPrice
        {
            get { return _iGreenBeanPrice; }
            set { _iGreenBeanPrice = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iItemType, 0);
            _os.Write(iItemCount, 1);
            _os.Write(iGreenBeanPrice, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iItemType = _is.Read(iItemType, 0, false);
            iItemCount = _is.Read(iItemCount, 1, false);
            iGreenBeanPrice = _is.Read(iGreenBeanPrice, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iItemType, "iItemType");
            _ds.Display(iItemCount, "iItemCount");
            _ds.Display(iGreenBeanPrice, "iGreenBeanPrice");
        }
    }
}
