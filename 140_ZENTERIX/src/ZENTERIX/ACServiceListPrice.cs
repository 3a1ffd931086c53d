/*
 * Holds two integer amounts, a discount amount and an original amount, serialized under tags 0 and
 * 1 and printed by Display.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-价格
    /// </summary>
    public sealed class ACServiceListPrice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Both amounts are int and start at zero. Nothing here derives one from the other or
        /// checks that iDiscount is below iOriginal. Unlike the long prices in ACPCMasterListPrice,
        /// these are 32-bit.
        /// </summary>
        private int _iDiscount = 0;
        private int _iOriginal = 0;

        /// <summary>
        /// 打折金额
        /// </summary>
        public int iDiscount
        {
            get
            {
                return _iDiscount;
            }
            set
            {
                _iDiscount = value;
            }
        }

        /// <summary>
        /// 原价金额
        /// </summary>
        public int iOriginal
        {
            get
            {
                return _iOriginal;
            }
            set
            {
                _iOriginal = value;
            }
        }
        /// <summary>
        /// iDiscount comes first under tag 0, matching ReadFrom.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iDiscount, 0);
            _os.Write(this.iOriginal, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iDiscount = _is.Read(this.iDiscount, 0, false);
            this.iOriginal = _is.Read(this.iOriginal, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iDiscount, "iDiscount");
            _ds.Display(this.iOriginal, "iOriginal");
        }

    }
}
