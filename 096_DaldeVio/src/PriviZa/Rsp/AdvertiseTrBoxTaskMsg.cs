using PriviZa.Config;
using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Rsp
{
    /// <summary>
    /// Task message carrying an ad plus FormId at tag 1 and UuidKey at tag 2. A missing UuidKey
    /// reads as an empty string.
    /// </summary>
    public class AdvertiseTrBoxTaskMsg : JceStruct
    {
        public AdvertiseInfo AdvInfo { get; set; }
        public int FormId { get; set; } = 0;
        public string UuidKey { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            AdvInfo = (AdvertiseInfo)ins.Read(AdvInfo, 0, false);
            FormId = ins.Read(FormId, 1, false);
            UuidKey = ins.Read(UuidKey, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(AdvInfo, 0);
            ous.Write(FormId, 1);
            ous.Write(UuidKey, 2, true);
        }
    }
}
