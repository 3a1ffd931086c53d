using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 贵族等级特权信息
     */
    public sealed class NobleLevelInfo : JceStruct
    {
        /**
         * 级别
         * <br>
         * 参考值：2
         */
        private int _iNobleLevel  = 0;
        
        /**
         * 属性类型(0:白广播属性，1:绿属性 2:蓝属性 3:黄属性 4:紫属性 5:黑属性)
         * <br>
         * 参考值：2
         */
        private int _iAttrType  = 0;
        
        public int iNobleLevel
        {
            get
            {
                return this._iNobleLevel;
            }
            set
            {
                this._iNobleLevel = value;
            }
        }
        
        /// <summary>
        /// Neither the setter nor ReadFrom checks the 0 to 5 range listed in the field comment.
        /// Out-of-range values are stored and written back as received.
        /// </summary>
        public int iAttrType
        {
            get
            {
                return this._iAttrType;
            }
            set
            {
                this._iAttrType = value;
            }
        }

        /// <summary>
        /// The level goes under tag 0 and the attribute type under tag 1. Keep these in step with
        /// ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iNobleLevel, 0);
            _os.Write(this._iAttrType, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.iNobleLevel = _is.Read(this.iNobleLevel, 0, false);
            this.iAttrType = _is.Read(this.iAttrType, 1, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iNobleLevel, "iNobleLevel");
            _ds.Display(this._iAttrType, "iAttrType");
        }

        public NobleLevelInfo() {}
    }
}
