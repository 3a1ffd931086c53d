/*
 * Describes one payment option for a mall item: an int pay type, a long price and an int
 * remaining-points value. The three are written, read and printed at tags 0, 1 and 2 in
 * declaration order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    /// <summary>
    /// 积分道具支付方式
    /// </summary>
    public sealed class PointMallItemPayMethod : JceStruct
    {
        /// <summary>
        /// 1积分
        /// </summary>
        public int iPayType
        {
            get
            {
                return _iPayType;
            }
            set
            {
                _iPayType = value;
            }
        }
        /// <summary>
        /// Not validated: only code 1 is documented, but any int is stored and sent.
        /// </summary>
        private int _iPayType = default;

        /// <summary>
        /// 价格
        /// </summary>
        public long lPrice
        {
            get
            {
                return _lPrice;
            }
            set
            {
                _lPrice = value;
            }
        }
        /// <summary>
        /// The price is a long while iPointBack is an int. A price of 3,000,000,000 fits here, but
        /// a remaining balance above 2,147,483,647 cannot be held.
        /// </summary>
        private long _lPrice = default;

        /// <summary>
        /// 兑换道具后剩余积分
        /// </summary>
        public int iPointBack
        {
            get
            {
                return _iPointBack;
            }
            set
            {
                _iPointBack = value;
            }
        }
        private int _iPointBack = default;

        /// <summary>
        /// 序列化对象
        /// </summary>        
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0, 1 and 2 follow declaration order. Changing them breaks decoding on the other
            // side.
            _os.Write(iPayType, 0);
            _os.Write(lPrice, 1);
            _os.Write(iPointBack, 2);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>        
        public override void ReadFrom(JceInputStream _is)
        {
            // Absent tags leave the current values, which are 0 on a new object, so a stream
            // missing tag 1 reads as a price of 0.
            iPayType = _is.Read(iPayType, 0, false);
            lPrice = _is.Read(lPrice, 1, false);
            iPointBack = _is.Read(iPointBack, 2, false);
        }

        /// <summary>
        /// 显示JCE对象
        /// </summary>        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iPayType, "iPayType");
            _ds.Display(lPrice, "lPrice");
            _ds.Display(iPointBack, "iPointBack");
        }
    }
}
