/*
 * Carries a mini-game request as a JCE struct: a list of mini-game ids, a nested
 * AdvertiseLandingJson, a slot code and a string map. ReadFrom and WriteTo bind them to the same
 * tags, 0 to 3.
 */
using Wup.Jce;
using System.Collections.Generic;

namespace PriviZa.Landing
{
    public class AcquireMiniGame : JceStruct
    {
        public List<string> MiniGameIdList { get; set; }
        public AdvertiseLandingJson AdJson { get; set; }
        public string SlotCode { get; set; } 
        /// <summary>
        /// 小游戏中心传参
        /// </summary>
        public Dictionary<string, string> MpContext { get; set; }

        /// <summary>
        /// Each read passes the current value as the fallback, so a missing tag leaves the property
        /// unchanged. With no initializers in this class, that means null on a fresh object.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            MiniGameIdList = ins.Read(MiniGameIdList, 0, false);
            AdJson = ins.Read(AdJson, 1, false);
            SlotCode = ins.Read(SlotCode, 2, false);
            MpContext = ins.Read(MpContext, 3, false);
        }
        
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MiniGameIdList, 0);
            ous.Write(AdJson, 1);
            ous.Write(SlotCode, 2);
            ous.Write(MpContext, 3);
        }
    }
}
