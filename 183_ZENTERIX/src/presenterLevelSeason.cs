/*
 * Holds one season's name, its remaining days and the experience gained within the season, as a
 * JCE struct with tags 0 to 2. The fields are written, read and displayed in that order, and
 * PresenterLevelProgressRsp carries this struct at tag 7.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 赛季信息
    ///</summary>
    public sealed class PresenterLevelSeason : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 赛季名字
        /// </summary>
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }
        private string _sName = "";

        /// <summary>
        /// 赛季剩余时间，单位：天
        /// </summary>
        public long lReaminDay
        {
            get
            {
                return _lReaminDay;
            }
            set
            {
                _lReaminDay = value;
            }
        }
        /// <summary>
        /// Starts at -1, so a new instance read from a stream without tag 1 reports -1 days rather
        /// than 0.
        /// </summary>
        private long _lReaminDay = -1;

        /// <summary>
        /// 赛季内增长的经验
        /// </summary>
        public long lSeasonIncExp
        {
            get
            {
                return _lSeasonIncExp;
            }
            set
            {
                _lSeasonIncExp = value;
            }
        }
        private long _lSeasonIncExp;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The name is the only string here and the only field written with the extra true
            // argument; the two longs are not.
            _os.Write(sName, 0, true);
            _os.Write(lReaminDay, 1);
            _os.Write(lSeasonIncExp, 2);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Optional reads keep the current values when a tag is absent. On a fresh object that
            // means an empty name, -1 days and 0 experience.
            sName = _is.Read(sName, 0, false);
            lReaminDay = _is.Read(lReaminDay, 1, false);
            lSeasonIncExp = _is.Read(lSeasonIncExp, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(sName, "sName");
            _ds.Display(lReaminDay, "lReaminDay");
            _ds.Display(lSeasonIncExp, "lSeasonIncExp");
        }
    }
}
