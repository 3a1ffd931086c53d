/*
 * Wraps a single list of GuildVipLog entries under JCE tag 0. The list has no initializer and
 * stays null until it is assigned or read. A missing tag 0 on read leaves it as it was.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SerachGuildVipLogRsp : JceStruct
    {
        public List<GuildVipLog> vInfos { get; set; } 
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vInfos, 0);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            vInfos = _is.Read(vInfos, 0, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vInfos, "vInfos");
        }
    }
}
