/*
 * Holds a minimum and maximum price pair as a Jce struct, with iMinPrice at tag 0 and iMaxPrice at
 * tag 1, and WriteTo, ReadFrom and Display handle both. Nothing here checks that the minimum is
 * not above the maximum, so callers get whatever values were set or received.
 */
using Wup.Jce;
using System.Text;


namespace ZENTERIX
{
    /// <summary>
    /// 快速上麦价格
    /// </summary>
    public sealed class QuickOrderPrice : JceStruct{

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iMinPrice, 0);
            _os.Write(iMaxPrice, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iMinPrice = _is.Read(this.iMinPrice, 0, false);
            this.iMaxPrice = _is.Read(this.iMaxPrice, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iMinPrice, "iMinPrice");
            _ds.Display(this.iMaxPrice, "iMaxPrice");
        }

        private int _iMinPrice = 0;
        public int iMinPrice
        {
            get { return _iMinPrice; }
            set { _iMinPrice = value; }
        }

        private int _iMaxPrice = 0;
        public int iMaxPrice
        {
            get { return _iMaxPrice; }
            set { _iMaxPrice = value; }
        }
    }
}
