/*
 * One ranking entry: an ACRankItem base at tag 0 and a list of AccompanyMasterSkillDetail at tag
 * 2, with tag 1 unused.
 */
namespace ZENTERIX;

using System.Collections.Generic;
using System.Text;
using Wup.Jce;

/// <summary>
/// 排行榜查询
/// </summary>
public sealed class ACMasterRankItem : JceStruct
{
    /// <summary>
    /// 基础信息
    /// </summary>
    public ACRankItem tItemBase { get; set; } = null;

    /// <summary>
    /// 技能信息
    /// </summary>
    public List<AccompanyMasterSkillDetail> vSkill { get; set; }

    /// <summary>
    /// vSkill has no initializer, so it stays null until assigned or read. Both Write and Read use
    /// tag 2 for it.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.tItemBase, 0);
        _os.Write(this.vSkill, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.tItemBase = (ACRankItem) _is.Read(this.tItemBase, 0, false);
        this.vSkill = (List<AccompanyMasterSkillDetail>) _is.Read(this.vSkill, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _d = new JceDisplayer(_os, _level);
        _d.Display(this.tItemBase, "tItemBase");
        _d.Display(this.vSkill, "vSkill");
    }
}
