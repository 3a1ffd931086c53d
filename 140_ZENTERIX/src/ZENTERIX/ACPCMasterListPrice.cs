/*
 * Holds a final price and an original price as two longs, serialized under tags 0 and 1 and
 * printed by Display.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-价格
    /// </summary>
    public sealed class ACPCMasterListPrice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Both prices start at zero and are independent. Nothing here requires lFinalPrice to be
        /// at most lOriginalPrice, and no unit conversion is applied.
        /// </summary>
        private long _lFinalPrice = 0L;
        private long _lOriginalPrice = 0L;

        /// <summary>
        /// 最终价格，如用折扣调整后的价格
        /// </summary>
        public long lFinalPrice
        {
            get
            {
                return _lFinalPrice;
            }
            set
            {
                _lFinalPrice = value;
            }
        }

        /// <summary>
        /// 原始价格
        /// </summary>
        public long lOriginalPrice
        {
            get
            {
                return _lOriginalPrice;
            }
            set
            {
                _lOriginalPrice = value;
            }
        }
        /// <summary>
        /// lFinalPrice goes first under tag 0. Swapping the two tag numbers would swap the prices
        /// on the reading side.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lFinalPrice, 0);
            _os.Write(this.lOriginalPrice, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lFinalPrice = _is.Read(this.lFinalPrice, 0, false);
            this.lOriginalPrice = _is.Read(this.lOriginalPrice, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.lFinalPrice, "lFinalPrice");
            _ds.Display(this.lOriginalPrice, "lOriginalPrice");
        }

    }
}
