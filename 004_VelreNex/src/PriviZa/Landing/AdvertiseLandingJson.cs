/*
 * Wraps an ad request as a JCE struct under tags 0 to 3: a request type, a JSON text, a unique
 * request id and a map of byte blobs. AcquireMiniGame nests it at its tag 1.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Landing
{
    public class AdvertiseLandingJson : JceStruct
    {
        public int ReqAdvType { get; set; }
        public string AdvJson { get; set; } = "";
        public string sReqUniqId { get; set; } = "";
        public Dictionary<string, byte[]> businessExtra { get; set; }

        /// <summary>
        /// The strings start empty and are passed as fallbacks, so an absent tag yields an empty
        /// string rather than null. The byte map has no initializer.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            ReqAdvType = ins.Read(ReqAdvType, 0, false);
            AdvJson = ins.Read(AdvJson, 1, false);
            sReqUniqId = ins.Read(sReqUniqId, 2, false);
            businessExtra = ins.Read(businessExtra, 3, false);
        }
        
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(ReqAdvType, 0);
            ous.Write(AdvJson, 1);
            ous.Write(sReqUniqId, 2);
            ous.Write(businessExtra, 3);
        }
    }
}
