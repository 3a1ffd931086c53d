/*
 * Two JCE structs encoded by numbered tag. AdvBWList carries two ints and a string list under tags
 * 0–2. AdvertiseBWLists holds lists of AdvBWList in an int-keyed dictionary under its single tag
 * 0, so the outer struct carries every inner entry in one field.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Config
{
    public class AdvBWList : JceStruct
    {
        public int iDemision { get; set; }

        public int iType { get; set; }

        public List<string> vIds { get; set; }

        /// <summary>
        /// Each field is read as optional, so an absent tag leaves an int at its current value,
        /// which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            iDemision = ins.Read(iDemision, 0, false);
            iType = ins.Read(iType, 1, false);
            vIds = ins.Read(vIds, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(iDemision, 0);
            ous.Write(iType, 1);
            ous.Write(vIds, 2);
        }
    }

    public class AdvertiseBWLists : JceStruct
    {
        public Dictionary<int, List<AdvBWList>> BwLists { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            BwLists = ins.Read(BwLists, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(BwLists, 0);
        }
    }
}
