/*
 * Carries one entry of a ranked list: a shared ACRankItem base plus skill, level-title and
 * reserved sub-structures, all held as nested JCE members that start as null. WriteTo and ReadFrom
 * use the same tag numbers (0, 2, 3, 4), so each value written by one is read back by the other,
 * and Display prints the same four members by name.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;

    /// <summary>
    /// 约玩-明星榜item
    /// </summary>
    public sealed class ACMasterRankItem : Wup.Jce.JceStruct
    {
        public ACRankItem tItemBase { get; set; } = null;
        /// <summary>
        /// 技能信息
        /// </summary>
        public List<AccompanyMasterSkillDetail> vSkill { get; set; } = null;
        /// <summary>
        /// 等级称号信息
        /// </summary>
        public MasterLevelBase tMasterLevel { get; set; } = null;
        /// <summary>
        /// 预留
        /// </summary>
        public ACNoInfo tNoInfo { get; set; } = null;
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.tItemBase, 0);
            // Tag 1 is skipped here. The tag, not the line order, pairs each member with ReadFrom,
            // so changing a number here needs the same change there.
            _os.Write(this.vSkill, 2);
            _os.Write(this.tMasterLevel, 3);
            _os.Write(this.tNoInfo, 4);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.tItemBase = _is.Read(this.tItemBase, 0, false);
            this.vSkill = _is.Read(this.vSkill, 2, false);
            this.tMasterLevel = _is.Read(this.tMasterLevel, 3, false);
            this.tNoInfo = _is.Read(this.tNoInfo, 4, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.tItemBase, "tItemBase");
            _ds.Display(this.vSkill, "vSkill");
            _ds.Display(this.tMasterLevel, "tMasterLevel");
            _ds.Display(this.tNoInfo, "tNoInfo");
        }

    }
}
