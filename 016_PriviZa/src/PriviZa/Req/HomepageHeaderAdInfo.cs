/*
 * Describes one homepage header slot entry: a slot code string, a slot count and an id under tags
 * 0 to 2, shared by ReadFrom and WriteTo; HomepageHeaderReq carries a list of these.
 */
using Wup.Jce;

namespace PriviZa.Req
{
    public class HomepageHeaderAdInfo : JceStruct
    {
        public string sSlotCodes { get; set; } = "";

        public int iSlotCnts { get; set; }

        public int iId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            sSlotCodes = ins.Read(sSlotCodes, 0, false);
            iSlotCnts = ins.Read(iSlotCnts, 1, false);
            iId = ins.Read(iId, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(sSlotCodes, 0, true);
            ous.Write(iSlotCnts, 1);
            ous.Write(iId, 2);
        }
    }
}
