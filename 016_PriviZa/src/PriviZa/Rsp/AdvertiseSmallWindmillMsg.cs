/*
 * Small windmill ad message: a list of SmallWindmillMsg entries, each pairing an AdvertiseInfo
 * with an AdvertiseVideoInfo, plus a source number, sound info and a request id under tags 0 to 3.
 */
using PriviZa.Config;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseSmallWindmillMsg : JceStruct
    {
        public List<SmallWindmillMsg> SmallWindmillMsgVec { get; set; }

        /// <summary>
        /// Source is an int copied through unchanged at tag 1; nothing in this class interprets it.
        /// </summary>
        public int Source { get; set; }

        public AdvertiseSoundInfo SoundInfo { get; set; }

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            SmallWindmillMsgVec = (List<SmallWindmillMsg>)ins.Read(SmallWindmillMsgVec, 0, false);
            Source = ins.Read(Source, 1, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 2, false);
            iReqId = ins.Read(iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write((object)SmallWindmillMsgVec, 0);
            ous.Write(Source, 1);
            ous.Write((JceStruct)SoundInfo, 2);
            ous.Write(iReqId, 3);
        }
    }
}
