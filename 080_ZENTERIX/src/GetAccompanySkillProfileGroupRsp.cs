/*
 * Carries a single list of AccompanySkillProfileGroup entries through Jce serialization. WriteTo
 * puts the list under tag 0, ReadFrom restores it from tag 0, and Display prints it under its
 * member name. The writer and the reader must agree on that tag.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Rsp implementation class of GetAccompanySkillProfileGroupRsp.
    /// </summary>
    public sealed class GetAccompanySkillProfileGroupRsp : JceStruct
    {
        public GetAccompanySkillProfileGroupRsp()
        {
        }
        /// <summary>
        /// Gets or sets member vGroup.
        /// </summary>
        public List<ZENTERIX.AccompanySkillProfileGroup> vGroup
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            // The cast to object makes the compiler bind the general object overload of Write.
            // vGroup is null until it is assigned or read.
            _os.Write((object)this.vGroup, 0);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.vGroup = (List<ZENTERIX.AccompanySkillProfileGroup>)_is.Read<List<ZENTERIX.AccompanySkillProfileGroup>>(this.vGroup, 0, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<ZENTERIX.AccompanySkillProfileGroup>(vGroup, "vGroup");
        }
    }
    // GetAccompanySkillProfileGroupRsp
}
