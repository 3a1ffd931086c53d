using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Config
{
    /// <summary>
    /// Each list entry carries two integers and a list of ids, written under tags 0, 1 and 2;
    /// reader and writer must keep the same tag numbers.
    /// </summary>
    public class AdvBWList : JceStruct
    {
        public int iDemision { get; set; }
        public int iType { get; set; }

        public List<string> vIds { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            iDemision = ins.Read(iDemision, 0, false);
            iType = ins.Read(iType, 1, false);
            // Tag 2 is optional, so vIds keeps whatever value it already had when the stream omits
            // it.
            vIds = (List<string>)ins.Read(vIds, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(iDemision, 0);
            ous.Write(iType, 1);
            ous.Write((object)vIds, 2);
        }
    }
}
