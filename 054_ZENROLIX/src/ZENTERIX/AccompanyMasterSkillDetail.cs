/*
 * Pairs a skill's table-wide data (AccompanySkillProfile) with one master's data for it
 * (AccompanyMasterSkillProfile) and a jump string. The three are serialized on Jce tags 0, 1 and
 * 2. Both profiles are written and read through their own WriteTo and ReadFrom, so their complete
 * tag layouts sit inside tags 0 and 1.
 */
namespace ZENTERIX
{
    
    
    /// <summary>
    /// 技能详情
    /// </summary>
    public sealed class AccompanyMasterSkillDetail : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Metadata: 
        /// 技能表格基础数据
        /// </summary>
        public AccompanySkillProfile tBase
        {
            get;
            set;
        }
        
        /// <summary>
        /// Metadata: 
        /// 技能表格配置数据
        /// </summary>
        public AccompanyMasterSkillProfile tStat
        {
            get;
            set;
        }
        
        private string _sJump = "";
        
        /// <summary>
        /// Property: sJump
        /// Metadata: 
        /// 点击跳转，如果无需跳转则字段为空
        /// </summary>
        public string sJump
        {
            get
            {
                return this._sJump;
            }
            set
            {
                this._sJump = value;
            }
        }
        
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tBase, 0);
            _os.Write(this.tStat, 1);
            _os.Write(this.sJump, 2, false);
        }
        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // Both profiles are cast back after reading. On a fresh object with those tags missing
            // they stay null, and Display and later writes then see null members.
            this.tBase = ((AccompanySkillProfile)(_is.Read(this.tBase, 0, false)));
            this.tStat = ((AccompanyMasterSkillProfile)(_is.Read(this.tStat, 1, false)));
            this.sJump = _is.Read(this.sJump, 2, false);
        }
        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tBase, "tBase");
            _ds.Display(this.tStat, "tStat");
            _ds.Display(this.sJump, "sJump");
        }
    }
}
