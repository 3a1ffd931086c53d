/*
 * Answers an order-option request with a single list of AccompanySkillProfile entries at tag 0,
 * which WriteTo, ReadFrom and Display handle; the list starts null until set or read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class AccompanyOrderOptionRsp : JceStruct
{
    public AccompanyOrderOptionRsp()
    {
    }


    public List<AccompanySkillProfile> vSkill { get; set; }


    public override void WriteTo(JceOutputStream _os) { _os.Write((object)vSkill, 0); }

    /// <summary>
    /// The stream's result is cast back to List&lt;AccompanySkillProfile&gt;, the type WriteTo
    /// sent.
    /// </summary>
    public override void ReadFrom(JceInputStream _is) { this.vSkill = (List<AccompanySkillProfile>)_is.Read(this.vSkill, 0, false); }

    public override void Display(StringBuilder _os, int _level) {
        JceDisplayer _ds = new JceDisplayer(_os, _level);
        _ds.Display(this.vSkill, "vSkill");
    }
}
