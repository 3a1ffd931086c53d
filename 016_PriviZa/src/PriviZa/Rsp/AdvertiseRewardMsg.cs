/*
 * Reward ad message holding a list of RewardMsg entries, sound info, a trace id and a request id
 * under tags 0 to 3.
 */
using PriviZa.Config;
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa.Rsp
{
    public class AdvertiseRewardMsg : JceStruct
    {
        public List<RewardMsg> RewardMsgVec { get; set; }

        public AdvertiseSoundInfo SoundInfo { get; set; }

        public string TraceId { get; set; } = "";

        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            RewardMsgVec = (List<RewardMsg>)ins.Read(RewardMsgVec, 0, false);
            SoundInfo = (AdvertiseSoundInfo)ins.Read(SoundInfo, 1, false);
            TraceId = ins.Read(TraceId, 2, false);
            iReqId = ins.Read(iReqId, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // RewardMsgVec is passed as object to use the general Write overload; it has no
            // initializer and is null until assigned or read.
            ous.Write((object)RewardMsgVec, 0);
            ous.Write((JceStruct)SoundInfo, 1);
            ous.Write(TraceId, 2, true);
            ous.Write(iReqId, 3);
        }
    }
}
