/*
 * Describes where and how an ad lands as a JCE struct with tags 0 to 5: a URL, a landing type, a
 * unit id, a show mode, a request id and extra byte data.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Landing
{
    public class AdvertiseLandingMsg : JceStruct
    {
        public string LandingUrl { get; set; } = "";
        public EAdLandingType LandingType { get; set; }
        public string AdvertiseId { get; set; } = ""; //推广单元ID
        public int ShowType { get; set; } = -1; //-1大屏开启，-2半屏开启，-3 全屏开启
        public string adenvReqUniqId { get; set; } = ""; //广告请求uniqID
        /// <summary>
        /// Starts as an empty map and is passed as the read fallback, so a message without tag 5
        /// still has a non-null extra.
        /// </summary>
        public Dictionary<string, byte[]> extra { get; set; } = new Dictionary<string, byte[]>();

        public override void ReadFrom(JceInputStream ins)
        {
            LandingUrl = ins.Read(this.LandingUrl, 0, false);
            // The enum travels as its int value: it is cast to int for the fallback and the result
            // is cast back. The cast back does not check that the number names a defined member.
            LandingType = (EAdLandingType) ins.Read((int) this.LandingType, 1, false);
            AdvertiseId = ins.Read(this.AdvertiseId, 2, false);
            ShowType = ins.Read(this.ShowType, 3, false);
            adenvReqUniqId = ins.Read(this.adenvReqUniqId, 4, false);
            extra = ins.Read(this.extra, 5, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(LandingUrl, 0);
            ous.Write((int) LandingType, 1);
            ous.Write(AdvertiseId, 2);
            ous.Write(ShowType, 3);
            ous.Write(adenvReqUniqId, 4);
            ous.Write(extra, 5);
        }
    }
}
