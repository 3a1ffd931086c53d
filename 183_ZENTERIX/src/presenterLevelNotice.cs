/*
 * Packs the level state for the start of a broadcast: a nested PresenterLevelBase, the total
 * experience for the current, next and following level, a nested PresenterGrowInfo, and two flags.
 * Its tags 0 to 6 match the first seven tags of PresenterLevelProgressRsp field for field. WriteTo
 * hands the nested objects to the stream at their tags, and ReadFrom casts each nested result back
 * to its type.
 */
namespace ZENTERIX
{

    /// <summary>
    /// 用户开播时等级信息
    ///</summary>
    public sealed class PresenterLevelNotice : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 基础信息
        /// </summary>
        public PresenterLevelBase? tLevelBase { get; set; }

        /// <summary>
        /// 当前等级总经验
        /// </summary>
        public long lCurrLevelExp
        {
            get
            {
                return _lCurrLevelExp;
            }
            set
            {
                _lCurrLevelExp = value;
            }
        }
        /// <summary>
        /// The three thresholds are stored as received. Nothing here checks that they rise from the
        /// current level to the next and then to the one after.
        /// </summary>
        private long _lCurrLevelExp;

        /// <summary>
        /// 下一等级总经验
        /// </summary>
        public long lNextLevelExp
        {
            get
            {
                return _lNextLevelExp;
            }
            set
            {
                _lNextLevelExp = value;
            }
        }
        private long _lNextLevelExp;

        /// <summary>
        /// 下下等级总经验
        /// </summary>
        public long lNext2LevelExp
        {
            get
            {
                return _lNext2LevelExp;
            }
            set
            {
                _lNext2LevelExp = value;
            }
        }
        private long _lNext2LevelExp;

        /// <summary>
        /// 增长相关信息
        /// </summary>
        public PresenterGrowInfo? tGrowInfo { get; set; }

        /// <summary>
        /// 是否点亮 0-暗 1-亮
        /// </summary>
        public int iLightUp
        {
            get
            {
                return _iLightUp;
            }
            set
            {
                _iLightUp = value;
            }
        }
        /// <summary>
        /// Both flags are plain ints. The comments describe them as 0 or 1, but any int is kept and
        /// written unchanged.
        /// </summary>
        private int _iLightUp;

        /// <summary>
        /// 是否已是满级 0-未满级 1-已满级
        /// </summary>
        public int iLevelMax
        {
            get
            {
                return _iLevelMax;
            }
            set
            {
                _iLevelMax = value;
            }
        }
        private int _iLevelMax;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // The nested structs sit at tags 0 and 4, between the scalar fields. Keep these tags
            // in step with PresenterLevelProgressRsp, which places the same fields at the same
            // tags.
            _os.Write(tLevelBase, 0);
            _os.Write(lCurrLevelExp, 1);
            _os.Write(lNextLevelExp, 2);
            _os.Write(lNext2LevelExp, 3);
            _os.Write(tGrowInfo, 4);
            _os.Write(iLightUp, 5);
            _os.Write(iLevelMax, 6);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Read yields a base type for nested structs, so each result is cast back. A missing
            // tag leaves the nested reference at its current value, which is null on a new
            // instance.
            tLevelBase = (PresenterLevelBase?)_is.Read(tLevelBase, 0, false);
            lCurrLevelExp = _is.Read(lCurrLevelExp, 1, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
            tGrowInfo = (PresenterGrowInfo?)_is.Read(tGrowInfo, 4, false);
            iLightUp = _is.Read(iLightUp, 5, false);
            iLevelMax = _is.Read(iLevelMax, 6, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(tLevelBase, "tLevelBase");
            _ds.Display(lCurrLevelExp, "lCurrLevelExp");
            _ds.Display(lNextLevelExp, "lNextLevelExp");
            _ds.Display(lNext2LevelExp, "lNext2LevelExp");
            _ds.Display(tGrowInfo, "tGrowInfo");
            _ds.Display(iLightUp, "iLightUp");
            _ds.Display(iLevelMax, "iLevelMax");
        }
    }
}
