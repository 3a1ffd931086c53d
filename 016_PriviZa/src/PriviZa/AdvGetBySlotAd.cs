/*
 * Defines request-side Jce messages for ad slots: a single slot request, a mini-game progress
 * record, a slot request that carries a byte payload, and a bus envelope that wraps bytes under a
 * message-bus name. Each class pairs WriteTo and ReadFrom over the same tag numbers. Every field
 * is read as optional, so a missing tag keeps the property's current value.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace PriviZa
{
    /// <summary>
    /// 单个正式广告位请求
    /// </summary>
    public class GetAdBySlotAd : JceStruct
    {
        public string slotAd { get; set; }//广告位code
        public int ReqAdvType { get; set; }//请求广告类型

        /// <summary>
        /// A missing tag 0 leaves slotAd as it was, which is null on a fresh instance because it
        /// has no initializer.
        /// </summary>
        public override void ReadFrom(JceInputStream ins)
        {
            this.slotAd = ins.Read(this.slotAd, 0, false);
            this.ReqAdvType = ins.Read(this.ReqAdvType, 1, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.slotAd, 0, true);
            ous.Write(this.ReqAdvType, 1);
        }

    }

    /// <summary>
    /// 小游戏状态数据
    /// </summary>
    public class OpenWXGameState : JceStruct
    {
        public string sAdenvReqUniqId { get; set; } = "";
        public int iTaskId { get; set; }
        public string sBizId { get; set; } = "";
        public int process { get; set; }

        /// <summary>
        /// The strings here are initialized to empty, so a freshly built state writes empty strings
        /// at tags 0 and 2 rather than null.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAdenvReqUniqId, 0, true);
            _os.Write(this.iTaskId, 1);
            _os.Write(this.sBizId, 2, true);
            _os.Write(this.process, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sAdenvReqUniqId = _is.Read(this.sAdenvReqUniqId, 0, false);
            this.iTaskId = _is.Read(this.iTaskId, 1, false);
            this.sBizId = _is.Read(this.sBizId, 2, false);
            this.process = _is.Read(this.process, 3, false);
        }
    }

    /// <summary>
    /// Tag numbers do not follow declaration order here. SlotCode is declared first but sits at tag
    /// 3, while the vData bytes take tag 0. WriteTo and ReadFrom agree on this mapping, so both
    /// must change together.
    /// </summary>
    public class AdvGetBySlotAd : JceStruct
    {
        public string SlotCode { get; set; } = "";
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public int SlotCnt { get; set; }
        public string AdEnvReqUniqId { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            this.vData = (List<byte>)ins.Read(this.vData, 0, false);
            this.ReqAdvType = ins.Read(this.ReqAdvType, 1, false);
            this.SlotCnt = ins.Read(this.SlotCnt, 2, false);
            this.SlotCode = ins.Read(this.SlotCode, 3, false);
            this.AdEnvReqUniqId = ins.Read(this.AdEnvReqUniqId, 4, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.vData, 0);
            ous.Write(this.ReqAdvType, 1);
            ous.Write(this.SlotCnt, 2);
            ous.Write(this.SlotCode, 3, true);
            ous.Write(this.AdEnvReqUniqId, 4, true);
        }

    }

    public class AdvReqBusData : JceStruct
    {
        public string MsgBusName { get; set; } = "";
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public int iReqId { get; set; }

        public override void ReadFrom(JceInputStream ins)
        {
            this.MsgBusName = ins.Read(this.MsgBusName, 0, false);
            this.vData = (List<byte>)ins.Read(this.vData, 1, false);
            this.ReqAdvType = ins.Read(this.ReqAdvType, 2, false);
            this.iReqId = ins.Read(this.iReqId, 3, false);
        }

        /// <summary>
        /// The byte list goes out at tag 1 without the extra true argument that the string at tag 0
        /// receives.
        /// </summary>
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(this.MsgBusName, 0, true);
            ous.Write(this.vData, 1);
            ous.Write(this.ReqAdvType, 2);
            ous.Write(this.iReqId, 3);
        }

    }
}
