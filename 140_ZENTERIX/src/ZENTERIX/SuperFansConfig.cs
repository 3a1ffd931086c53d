/*
 * Carries a config record through Jce streams: four int counters and flags, a bool, a link string
 * and a second int flag. WriteTo stores them under tags 0 to 6, ReadFrom restores them from the
 * same tags into the properties, and Display lists them under their property names. All three
 * methods share one tag order.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 超粉配置(请求uid生效配置)
    /// </summary>
    public sealed class SuperFansConfig : JceStruct
    {
        private int _iSFFlag = 0;
        private int _iSFDay = 0;
        private int _iSFDayQuotaTimes = 0;
        private int _iSFDayScoreTimes = 0;
        /// <summary>
        /// Unlike the other fields, this one defaults to true, so a fresh instance writes true at
        /// tag 4 unless bIsSFDay is set first.
        /// </summary>
        private bool _bIsSFDay = true;
        private string _sSFGuideURL = "";
        private int _iIsSFDay = 0;

        /// <summary>
        /// 超粉开关(1-开启,0-关闭)
        /// </summary>
        public int iSFFlag { get => _iSFFlag; set => _iSFFlag = value; }
        /// <summary>
        /// 徽章获取频率
        /// </summary>
        public int iSFDay { get => _iSFDay; set => _iSFDay = value; }
        /// <summary>
        /// 每日赠送名额次数
        /// </summary>
        public int iSFDayQuotaTimes { get => _iSFDayQuotaTimes; set => _iSFDayQuotaTimes = value; }
        /// <summary>
        /// 每日增加嗨点/积分次数
        /// </summary>
        public int iSFDayScoreTimes { get => _iSFDayScoreTimes; set => _iSFDayScoreTimes = value; }
        /// <summary>
        /// 是否是超粉日(活动期间为true,普通期间为false)
        /// </summary>
        public bool bIsSFDay { get => _bIsSFDay; set => _bIsSFDay = value; }
        /// <summary>
        /// 超粉引导页链接
        /// </summary>
        public string sSFGuideURL { get => _sSFGuideURL; set => _sSFGuideURL = value; }
        /// <summary>
        /// Deprecated -bIsSFDay替代
        /// </summary>
        public int iIsSFDay { get => _iIsSFDay; set => _iIsSFDay = value; }

        /// <summary>
        /// The int at tag 6 is written alongside the bool at tag 4. Setting one does not change the
        /// other, and nothing here keeps the two in step.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iSFFlag, 0);
            _os.Write(iSFDay, 1);
            _os.Write(iSFDayQuotaTimes, 2);
            _os.Write(iSFDayScoreTimes, 3);
            _os.Write(bIsSFDay, 4);
            _os.Write(sSFGuideURL, 5, true);
            _os.Write(iIsSFDay, 6);
        }

        /// <summary>
        /// Reads tags 0 to 6 in the order WriteTo wrote them. Passing false makes each tag
        /// optional, and the field's current value is passed in as the value to keep.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iSFFlag = _is.Read(this.iSFFlag, 0, false);
            this.iSFDay = _is.Read(this.iSFDay, 1, false);
            this.iSFDayQuotaTimes = _is.Read(this.iSFDayQuotaTimes, 2, false);
            this.iSFDayScoreTimes = _is.Read(this.iSFDayScoreTimes, 3, false);
            this.bIsSFDay = _is.Read(this.bIsSFDay, 4, false);
            this.sSFGuideURL = _is.Read(this.sSFGuideURL, 5, false);
            this.iIsSFDay = _is.Read(this.iIsSFDay, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iSFFlag, "iSFFlag");
            _ds.Display(this.iSFDay, "iSFDay");
            _ds.Display(this.iSFDayQuotaTimes, "iSFDayQuotaTimes");
            _ds.Display(this.iSFDayScoreTimes, "iSFDayScoreTimes");
            _ds.Display(this.bIsSFDay, "bIsSFDay");
            _ds.Display(this.sSFGuideURL, "sSFGuideURL");
            _ds.Display(this.iIsSFDay, "iIsSFDay");
        }
    }
}
