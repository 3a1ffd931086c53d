/*
 * Jce message bundling an AdvertiseJce payload with an lPid and a trace id at tags 0 to 2. adv
 * stays null when tag 0 is absent, while sTraceId starts as an empty string.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public  class PreRollAdvMsg : JceStruct
    {
        public AdvertiseJce adv { get; set; }
        public long lPid { get; set; }
        public string sTraceId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            adv = (AdvertiseJce) ins.Read(adv, 0, false);
            lPid = ins.Read(lPid, 1, false);
            sTraceId = ins.Read(sTraceId, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(adv, 0);
            ous.Write(lPid, 1);
            ous.Write(sTraceId, 2);
        }
    }
}
