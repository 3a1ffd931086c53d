/*
 * Stores a set of timestamps, flags and levels for one record and serializes it with Jce. WriteTo
 * puts the three int and four long fields under tags 0 to 6 in declaration order, ReadFrom reads
 * the same tags back, and Display writes a named text dump.
 */
using Wup.Jce;

namespace ZENTERIX {
    /// <summary>
    /// 超粉相关信息
    /// </summary>
    public sealed class SuperFansInfo : JceStruct
    {
        /// <summary>
        /// All fields default to zero, so an empty instance writes zeros for every tag.
        /// </summary>
        private long _lSFExpiredTS = 0;
        private int _iSFFlag = 0;
        private long _lSFAnnualTS = 0;
        private int _iSFVariety = 0;
        private long _lOpenTS = 0;
        private long _lMemoryDay = 0;
        private int _iSFLevel = 0;

        /// <summary>
        /// 超粉到期时间戳
        /// </summary>
        public long lSFExpiredTS { get => _lSFExpiredTS; set => _lSFExpiredTS = value; }
        public int iSFFlag { get => _iSFFlag; set => _iSFFlag = value; }
        /// <summary>
        /// 过年勋章到期时间戳
        /// </summary>
        public long lSFAnnualTS { get => _lSFAnnualTS; set => _lSFAnnualTS = value; }
        /// <summary>
        /// 超粉类型[0-普通徽章,1-彩虹徽章]
        /// </summary>
        public int iSFVariety { get => _iSFVariety; set => _iSFVariety = value; }
        /// <summary>
        /// 开通(首次购买)时间
        /// </summary>
        public long lOpenTS { get => _lOpenTS; set => _lOpenTS = value; }
        public long lMemoryDay { get => _lMemoryDay; set => _lMemoryDay = value; }
        public int iSFLevel { get => _iSFLevel; set => _iSFLevel = value; }

        /// <summary>
        /// Tag numbers here follow the declaration order of the fields. ReadFrom must use the same
        /// number for each field, or values land in the wrong property.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lSFExpiredTS, 0);
            _os.Write(iSFFlag, 1);
            _os.Write(lSFAnnualTS, 2);
            _os.Write(iSFVariety, 3);
            _os.Write(lOpenTS, 4);
            _os.Write(lMemoryDay, 5);
            _os.Write(iSFLevel, 6);
        }

        /// <summary>
        /// Each read is optional (false) and takes the current field value as its fallback. A
        /// reused instance therefore keeps its old value for any tag the input lacks.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.lSFExpiredTS = _is.Read(this.lSFExpiredTS, 0, false);
            this.iSFFlag = _is.Read(this.iSFFlag, 1, false);
            this.lSFAnnualTS = _is.Read(this.lSFAnnualTS, 2, false);
            this.iSFVariety = _is.Read(this.iSFVariety, 3, false);
            this.lOpenTS = _is.Read(this.lOpenTS, 4, false);
            this.lMemoryDay = _is.Read(this.lMemoryDay, 5, false);
            this.iSFLevel = _is.Read(this.iSFLevel, 6, false);
        }

        /// <summary>
        /// Display order matches the tag order of WriteTo.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.lSFExpiredTS, "lSFExpiredTS");
            _ds.Display(this.iSFFlag, "iSFFlag");
            _ds.Display(this.lSFAnnualTS, "lSFAnnualTS");
            _ds.Display(this.iSFVariety, "iSFVariety");
            _ds.Display(this.lOpenTS, "lOpenTS");
            _ds.Display(this.lMemoryDay, "lMemoryDay");
            _ds.Display(this.iSFLevel, "iSFLevel");
        }
    }
}
