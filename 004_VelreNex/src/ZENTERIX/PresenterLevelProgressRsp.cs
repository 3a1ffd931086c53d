/*
 * Response that pairs the base level record with the experience values around it, the weekly
 * growth data and two integer extras, all under Jce tags 0 to 6. Two members are nested Jce
 * structs: PresenterLevelBase at tag 0 and PresenterGrowInfo at tag 4. The rest are plain numbers.
 * Reading and writing must keep the same tag for each member.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// <para>GetPresenterLevelProgress 的返回包</para>
    /// </summary>
    public sealed class PresenterLevelProgressRsp : JceStruct
    {
        /// <summary>
        /// This starts as null, like tGrowInfo. Both are filled only by a setter or by ReadFrom.
        /// </summary>
        public PresenterLevelBase tLevelBase
        {
            get; set;
        }

        // 当前等级经验值
        public long lCurrLevelExp
        {
            get => _lCurrLevelExp;
            set { _lCurrLevelExp = value; }
        }
        long _lCurrLevelExp = 0;

        // 下一级的经验值信息
        public long lNextLevelExp
        {
            get => _lNextLevelExp;
            set { _lNextLevelExp = value; }
        }
        long _lNextLevelExp = 0;

        // 下下一级的经验值信息
        public long lNext2LevelExp
        {
            get => _lNext2LevelExp;
            set { _lNext2LevelExp = value; }
        }
        long _lNext2LevelExp = 0;

        public PresenterGrowInfo tGrowInfo
        {
            get; set;
        }

        public int iLightUp
        {
            get => _iLightUp;
            set { _iLightUp = value; }
        }
        int _iLightUp = 0;

        // 最大等级
        public int iLevelMax
        {
            get => _iLevelMax;
            set { _iLevelMax = value; }
        }
        int _iLevelMax = 0;

        public override void WriteTo(JceOutputStream _os)
        {
            // The three experience values sit at tags 1 to 3, in the same order as in ReadFrom.
            _os.Write((JceStruct)tLevelBase, 0);
            _os.Write(lCurrLevelExp, 1);
            _os.Write(lNextLevelExp, 2);
            _os.Write(lNext2LevelExp, 3);
            _os.Write((JceStruct)tGrowInfo, 4);
            _os.Write(iLightUp, 5);
            _os.Write(iLevelMax, 6);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Nested structs are read with the generic Read and cast back. The existing instance,
            // which may be null, is passed as the fallback.
            tLevelBase = (PresenterLevelBase)_is.Read<PresenterLevelBase>(tLevelBase, 0, false);
            lCurrLevelExp = _is.Read(lCurrLevelExp, 1, false);
            lNextLevelExp = _is.Read(lNextLevelExp, 2, false);
            lNext2LevelExp = _is.Read(lNext2LevelExp, 3, false);
            tGrowInfo = (PresenterGrowInfo)_is.Read<PresenterGrowInfo>(tGrowInfo, 4, false);
            iLightUp = _is.Read(iLightUp, 5, false);
            iLevelMax = _is.Read(iLevelMax, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            // The nested structs go to the displayer as whole objects, alongside the plain
            // numbers.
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
