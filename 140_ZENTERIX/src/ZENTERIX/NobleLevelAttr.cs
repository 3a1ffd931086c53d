/*
 * Describes one noble privilege entry, the struct NobleInfo carries at tag 9, as five scalars: an
 * attribute type, an expiry value, a status, a progress count and a task total. Each scalar has a
 * plain property. WriteTo, ReadFrom and Display list them at tags 0 to 4 in the same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /**
     * 贵族特权列表
     */
    public sealed class NobleLevelAttr : JceStruct
    {
        /**
         * 贵族特权属性
         * <br>
         * 参考值：2
         */
        private int _iAttrType  = 0;
        
        /**
         * [S]到期秒数
         * <br>
         * 参考值：2
         */
        private long _lValidDate  = 0;
        
        /**
         * 特权生效状态
         * <br>
         * 参考值：2
         */
        private int _iAttrStatus  = 0;
        
        /**
         * [S]当前任务进度
         * <br>
         * 参考值：2
         */
        private int _iProgress  = 0;
        
        /**
         * [S]总任务数
         * <br>
         * 参考值：2
         */
        private int _iTask  = 0;
        
        /// <summary>
        /// Tag 0; an int code with no range check here, defaulting to 0.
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
        /// Tag 1; the only long in this type, accepted as given with no check.
        /// </summary>
        public long lValidDate
        {
            get
            {
                return this._lValidDate;
            }
            set
            {
                this._lValidDate = value;
            }
        }
        
        public int iAttrStatus
        {
            get
            {
                return this._iAttrStatus;
            }
            set
            {
                this._iAttrStatus = value;
            }
        }
        
        /// <summary>
        /// Tag 3; progress is stored independently of iTask at tag 4, and nothing here keeps it at
        /// or below that total, so a record with progress 5 and total 3 reads and writes unchanged.
        /// </summary>
        public int iProgress
        {
            get
            {
                return this._iProgress;
            }
            set
            {
                this._iProgress = value;
            }
        }
        
        public int iTask
        {
            get
            {
                return this._iTask;
            }
            set
            {
                this._iTask = value;
            }
        }

        /// <summary>
        /// Emits tags 0 to 4 straight from the backing fields. ReadFrom locates values by these
        /// numbers rather than by position, so the two methods must keep the same numbering.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this._iAttrType, 0);
            _os.Write(this._lValidDate, 1);
            _os.Write(this._iAttrStatus, 2);
            _os.Write(this._iProgress, 3);
            _os.Write(this._iTask, 4);
        }

        /// <summary>
        /// Reads through the properties, passing each field's current value and false as the last
        /// argument of every Read call.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iAttrType = _is.Read(this.iAttrType, 0, false);
            this.lValidDate = _is.Read(this.lValidDate, 1, false);
            this.iAttrStatus = _is.Read(this.iAttrStatus, 2, false);
            this.iProgress = _is.Read(this.iProgress, 3, false);
            this.iTask = _is.Read(this.iTask, 4, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this._iAttrType, "iAttrType");
            _ds.Display(this._lValidDate, "lValidDate");
            _ds.Display(this._iAttrStatus, "iAttrStatus");
            _ds.Display(this._iProgress, "iProgress");
            _ds.Display(this._iTask, "iTask");
        }

        public NobleLevelAttr() {}
	}
}
