/*
 * Holds seven offer-pricing fields as a Jce struct: a discount value, display text, a
 * remaining-time value, original and discounted prices as two BadgeItemDetail structs, an extra
 * score and a display level. WriteTo, ReadFrom and Display list them at tags 0 to 6. The two
 * nested prices sit at tags 3 and 4, between the scalars.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 贵族购买弹幕条数详细信息
     */
    public sealed class ObtainBadgeItemInfo : JceStruct
    {
        /**
         * [S]折扣
         * <br>
         * 参考值：10
         */
        private int _iDiscount  = 0;
        
        /**
         * [S]文案
         */
        private string _sContent  = "";
        
        /**
         * [S]倒计时进度
         */
        private long _lLeftTime  = 0;

        /**
         * 贵族原价
         */
        public BadgeItemDetail tOriginal { get; set; }

        /**
         * 贵族折扣价
         */
        public BadgeItemDetail tDiscount { get; set; }

        /**
         * 额外爵位积分(比如成为会员后，额外加0.5级)
         */
        private int _iExtraScore  = 0;

        /**
         * 临时展示爵位等级
         */
        private int _iObtainLevel  = 0;

        /// <summary>
        /// Tag 0; an int with no range check, so the reference value 10, like any other int, is
        /// kept as given.
        /// </summary>
        public int iDiscount
        {
            get
            {
                return this._iDiscount;
            }
            set
            {
                this._iDiscount = value;
            }
        }
        
        public string sContent
        {
            get
            {
                return this._sContent;
            }
            set
            {
                this._sContent = value;
            }
        }
        
        public long lLeftTime
        {
            get
            {
                return this._lLeftTime;
            }
            set
            {
                this._lLeftTime = value;
            }
        }
        
        /// <summary>
        /// Tag 5; kept separate from iObtainLevel at tag 6, and nothing here combines or checks the
        /// two.
        /// </summary>
        public int iExtraScore
        {
            get
            {
                return this._iExtraScore;
            }
            set
            {
                this._iExtraScore = value;
            }
        }
        
        public int iObtainLevel
        {
            get
            {
                return this._iObtainLevel;
            }
            set
            {
                this._iObtainLevel = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iDiscount, 0);
            _os.Write(this._sContent, 1, true);
            _os.Write(this._lLeftTime, 2);
            // tOriginal and tDiscount share the type BadgeItemDetail, so only tags 3 and 4 tell
            // them apart in the stream; swapping these tags would swap the two prices for a
            // reader.
            _os.Write(this.tOriginal, 3);
            _os.Write(this.tDiscount, 4);
            _os.Write(this._iExtraScore, 5);
            _os.Write(this._iObtainLevel, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iDiscount = _is.Read(this.iDiscount, 0, false);
            this.sContent = _is.Read(this.sContent, 1, false);
            this.lLeftTime = _is.Read(this.lLeftTime, 2, false);
            this.tOriginal = (BadgeItemDetail) _is.Read<BadgeItemDetail>(this.tOriginal, 3, false);
            this.tDiscount = (BadgeItemDetail) _is.Read<BadgeItemDetail>(this.tDiscount, 4, false);
            this.iExtraScore = _is.Read(this.iExtraScore, 5, false);
            this.iObtainLevel = _is.Read(this.iObtainLevel, 6, false);
        }
        
        /// <summary>
        /// Prints the fields in tag order. The text at tag 1 appears under the label
        /// sBarrageAddOneContent rather than its property name sContent, so dumps show it that way.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iDiscount, "iDiscount");
            _ds.Display(this._sContent, "sBarrageAddOneContent");
            _ds.Display(this._lLeftTime, "lLeftTime");
            _ds.Display<BadgeItemDetail>(this.tOriginal, "tOriginal");
            _ds.Display<BadgeItemDetail>(this.tDiscount, "tDiscount");
            _ds.Display(this._iExtraScore, "iExtraScore");
            _ds.Display(this._iObtainLevel, "iObtainLevel");
        }

        /// <summary>
        /// Leaves the scalars at zero or an empty string and both price structs null.
        /// </summary>
        public ObtainBadgeItemInfo() {}
	}
}
