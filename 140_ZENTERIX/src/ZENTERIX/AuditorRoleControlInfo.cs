/*
 * Pairs one AuditorRoleInfo with a list of AuditorControlInfo entries at tags 0 and 1;
 * AuditorEnterLiveNotice carries it under tag 9.
 */
using System.Collections.Generic;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class AuditorRoleControlInfo : JceStruct
    {
        public AuditorRoleInfo tRole { get; set; }

        public List<AuditorControlInfo> vControl { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tRole, 0);
            _os.Write(vControl, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            tRole = (AuditorRoleInfo) _is.Read(tRole, 0, false);
            // Neither property is initialized, so both stay null until assigned or read; the list
            // is cast back from the general Read result.
            vControl = (List<AuditorControlInfo>) _is.Read(vControl, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            var jd = new JceDisplayer(_os, _level);
            jd.Display(tRole, "tRole");
            jd.Display(vControl, "vControl");
        }
    }
}
