/*
 * Message describing a presenter's level state under Jce tags 0 to 6: a nested PresenterLevelBase,
 * three experience thresholds, a nested PresenterGrowInfo and two integers. It has the same field
 * types and tags as PresenterLevelProgressRsp, so the same bytes decode into either type. The two
 * nested structs are written and read as Jce structs inside this message.
 */
using Wup.Jce;
using System.Text;
namespace ZENTERIX
{
    public sealed class PresenterLevelNotice : JceStruct
    {
        public PresenterLevelBase tLevelBase
        {
            get;
            set;
        }

        /// <summary>
        /// lCurrLevelExp, lNextLevelExp and lNext2LevelExp are three separate long values. This
        /// type does no arithmetic on them or on tLevelBase.lExp.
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
        /// The nested structs sit at tags 0 and 4, with the scalar fields between and after them.
        /// ReadFrom expects these same tags.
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
        /// tLevelBase and tGrowInfo are passed in as the existing values. When their tag is absent
        /// the read returns that value, so an unset nested struct stays as it was.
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
        /// The numeric backing fields start at 0, which is also what they keep when their tags are
        /// missing on a new instance.
        /// </summary>
        private long _lCurrLevelExp;
        private long _lNextLevelExp;
        private long _lNext2LevelExp;
        private int _iLightUp;
        private int _iLevelMax;
    }

}
