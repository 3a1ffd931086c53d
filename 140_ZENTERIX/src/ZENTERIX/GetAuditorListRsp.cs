/*
 * Wraps a single list of AuditorItem at tag 0, which is written, read back and displayed as one
 * field.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetAuditorListRsp : JceStruct
    {
        public List<AuditorItem> vAuditorItem { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The object cast steers Write to its general overload for the list.
            _os.Write((object) vAuditorItem, 0);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // Read returns object, so the list is cast back.
            vAuditorItem = (List<AuditorItem>) _is.Read(vAuditorItem, 0, false);
        }
        
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(vAuditorItem, "vAuditorItem");
        }
    }
}
