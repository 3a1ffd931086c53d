/*
 * Bundles four integer statistics for a provider card as a JCE struct: customer count, good
 * rating, iOnline and iLiving. All four default to zero. WriteTo and ReadFrom move them under tags
 * 0 to 3, and Display prints them by name.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-其他信息
    /// </summary>
    public sealed class ACPCMasterListMisc : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Counts and rates are stored as int with no bounds check, so any value that is set,
        /// including a negative one, is serialized as given.
        /// </summary>
        private int _iCustomerCount = 0;
        private int _iGoodRate = 0;
        private int _iOnline = 0;
        private int _iLiving = 0;

        /// <summary>
        /// 服务人次
        /// </summary>
        public int iCustomerCount
        {
            get
            {
                return _iCustomerCount;
            }
            set
            {
                _iCustomerCount = value;
            }
        }

        /// <summary>
        /// 好评度
        /// </summary>
        public int iGoodRate
        {
            get
            {
                return _iGoodRate;
            }
            set
            {
                _iGoodRate = value;
            }
        }

        public int iOnline
        {
            get
            {
                return _iOnline;
            }
            set
            {
                _iOnline = value;
            }
        }

        /// <summary>
        /// 陪玩时长
        /// </summary>
        public int iLiving
        {
            get
            {
                return _iLiving;
            }
            set
            {
                _iLiving = value;
            }
        }
        /// <summary>
        /// Tags 0 to 3 follow declaration order. ReadFrom must use the same numbers for a round
        /// trip to restore each field.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iCustomerCount, 0);
            _os.Write(this.iGoodRate, 1);
            _os.Write(this.iOnline, 2);
            _os.Write(this.iLiving, 3);
        }

        /// <summary>
        /// Each Read is given the property's current value and its tag, with false as the last
        /// argument, and its result is assigned back.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iCustomerCount = _is.Read(this.iCustomerCount, 0, false);
            this.iGoodRate = _is.Read(this.iGoodRate, 1, false);
            this.iOnline = _is.Read(this.iOnline, 2, false);
            this.iLiving = _is.Read(this.iLiving, 3, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iCustomerCount, "iCustomerCount");
            _ds.Display(this.iGoodRate, "iGoodRate");
            _ds.Display(this.iOnline, "iOnline");
            _ds.Display(this.iLiving, "iLiving");
        }

    }
}
