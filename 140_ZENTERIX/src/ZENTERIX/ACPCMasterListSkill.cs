/*
 * Describes a single skill on a provider card: a numeric id plus name, icon, short introduction
 * and rank-level image strings. The id defaults to zero and every string to empty. WriteTo writes
 * all five under tags 0 to 4, ReadFrom reads the same tags back, and Display prints them in that
 * order by name.
 */
namespace ZENTERIX
{
    /// <summary>
    /// 约玩-技能
    /// </summary>
    public sealed class ACPCMasterListSkill : Wup.Jce.JceStruct
    {
        private int _iSkillId = 0;
        private string _sName = "";
        private string _sIcon = "";
        private string _sIntroduce = "";
        /// <summary>
        /// sLevel is a string, written and read like the other text fields, not an int level.
        /// </summary>
        private string _sLevel = "";

        /// <summary>
        /// 技能ID
        /// </summary>
        public int iSkillId
        {
            get
            {
                return _iSkillId;
            }
            set
            {
                _iSkillId = value;
            }
        }

        /// <summary>
        /// 名称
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

        /// <summary>
        /// icon图
        /// </summary>
        public string sIcon
        {
            get
            {
                return _sIcon;
            }
            set
            {
                _sIcon = value;
            }
        }

        /// <summary>
        /// 简短介绍
        /// </summary>
        public string sIntroduce
        {
            get
            {
                return _sIntroduce;
            }
            set
            {
                _sIntroduce = value;
            }
        }

        /// <summary>
        /// 段位等级图
        /// </summary>
        public string sLevel
        {
            get
            {
                return _sLevel;
            }
            set
            {
                _sLevel = value;
            }
        }
        /// <summary>
        /// Only iSkillId uses the two-argument Write overload; each string adds a true argument
        /// after its tag.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iSkillId, 0);
            _os.Write(this.sName, 1, true);
            _os.Write(this.sIcon, 2, true);
            _os.Write(this.sIntroduce, 3, true);
            _os.Write(this.sLevel, 4, true);
        }

        /// <summary>
        /// Uses the same tag for each property as WriteTo, so the five values map back to the
        /// properties they came from.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iSkillId = _is.Read(this.iSkillId, 0, false);
            this.sName = _is.Read(this.sName, 1, false);
            this.sIcon = _is.Read(this.sIcon, 2, false);
            this.sIntroduce = _is.Read(this.sIntroduce, 3, false);
            this.sLevel = _is.Read(this.sLevel, 4, false);
        }

        /// <summary>
        /// Prints in tag order, using the property names as labels.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iSkillId, "iSkillId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIcon, "sIcon");
            _ds.Display(this.sIntroduce, "sIntroduce");
            _ds.Display(this.sLevel, "sLevel");
        }

    }
}
