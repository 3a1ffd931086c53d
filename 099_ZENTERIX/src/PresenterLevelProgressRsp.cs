/*
 * Response message with the same seven fields and tags as PresenterLevelNotice: a nested
 * PresenterLevelBase at tag 0, three long experience values at tags 1 to 3, a nested
 * PresenterGrowInfo at tag 4, and two integers at tags 5 and 6. Because the layouts are identical,
 * a change here that is not mirrored in PresenterLevelNotice makes the two types decode the same
 * bytes differently.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class PresenterLevelProgressRsp : JceStruct
    {
        public PresenterLevelBase tLevelBase
        {
            get;
            set;
        }

        /// <summary>
        /// The three experience thresholds are stored as received. No relation between them or to
        /// tLevelBase.lExp is enforced here.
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

        public PresenterGrowInfo tGrowInfo
        {
            get;
            set;
        }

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
        /// <summary>
        /// Written in ascending tag order. The nested structs go out at tags 0 and 4 through their
        /// own serialization.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)tLevelBase, 0);
            _os.Write(lCurrLevelExp, 1);
            _os.Write(lNextLevelExp, 2);
            _os.Write(lNext2LevelExp, 3);
            _os.Write((JceStruct)tGrowInfo, 4);
            _os.Write(iLightUp, 5);
            _os.Write(iLevelMax, 6);
        }

        /// <summary>
        /// Every read is optional. For example, a stream holding only tags 0 and 1 sets tLevelBase
        /// and lCurrLevelExp, while the other five keep their prior values (0 for the numbers on a
        /// new instance).
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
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
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<PresenterLevelBase>(tLevelBase, "tLevelBase");
            _jd.Display(lCurrLevelExp, "lCurrLevelExp");
            _jd.Display(lNextLevelExp, "lNextLevelExp");
            _jd.Display(lNext2LevelExp, "lNext2LevelExp");
            _jd.Display<PresenterGrowInfo>(tGrowInfo, "tGrowInfo");
            _jd.Display(iLightUp, "iLightUp");
            _jd.Display(iLevelMax, "iLevelMax");
        }

        /// <summary>
        /// The backing fields default to 0, so an unset threshold or flag reads as 0.
        /// </summary>
        private long _lCurrLevelExp;
        private long _lNextLevelExp;
        private long _lNext2LevelExp;
        private int _iLightUp;
        private int _iLevelMax;
    }

}
