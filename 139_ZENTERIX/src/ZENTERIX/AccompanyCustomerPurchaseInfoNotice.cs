using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Order totals of a room; iPurchaseWorth is in cents.
    /// </summary>
    public sealed class AccompanyCustomerPurchaseInfoNotice : JceStruct
    {
        private int _iPurchaseMasterNum = 0;

        public int iPurchaseMasterNum
        {
            get { return _iPurchaseMasterNum; }
            set { _iPurchaseMasterNum = value; }
        }

        private int _iPurchaseWorth = 0;

        public int iPurchaseWorth
        {
            get { return _iPurchaseWorth; }
            set { _iPurchaseWorth = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iPurchaseMasterNum, 0);
            _os.Write(iPurchaseWorth, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iPurchaseMasterNum = _is.Read(iPurchaseMasterNum, 0, false);
            iPurchaseWorth = _is.Read(iPurchaseWorth, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPurchaseMasterNum, "iPurchaseMasterNum");
            _ds.Display(iPurchaseWorth, "iPurchaseWorth");
        }
    }
}
