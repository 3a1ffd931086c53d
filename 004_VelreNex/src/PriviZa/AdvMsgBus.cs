/*
 * Declares three Jce-serializable messages used around ad requests: a mini-game task state, a
 * request for ads by slot, and a bus envelope that carries a byte payload with a bus name and an
 * ad type. Each class pairs WriteTo and ReadFrom over the same tag numbers, so its fields survive
 * a round trip only while the two methods agree on every tag. The byte lists in vData are carried
 * as they are and never interpreted here.
 */
using System.Collections.Generic;
using Wup.Jce;
using PriviZa.Landing;
using PriviZa.Rsp;

namespace PriviZa
{
    /// <summary>
    /// 开始小游戏的状态，task状态
    /// </summary>
    public class OpenWXGameState : JceStruct
    {
        /// <summary>
        /// 不可能为空，任务融合，产生的一个随机字符串
        /// </summary>
        public string sAdenvReqUniqId { get; set; } = "";
        /// <summary>
        /// 任务类型 
        /// </summary>
        public int iTaskId { get; set; } = 0;
        /// <summary>
        /// 用来标记是那个业务
        /// </summary>
        public string sBizId { get; set; } = "";
        /// <summary>
        /// 展示类型
        /// </summary>
        public int process { get; set; } = 0;
        
        /// <summary>
        /// Writes tags 0 to 3 in ascending order. The two strings get an extra true argument that
        /// the integer writes omit.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sAdenvReqUniqId, 0, true);
            _os.Write(iTaskId, 1);
            _os.Write(sBizId, 2, true);
            _os.Write(process, 3);
        }

        /// <summary>
        /// Reads every tag with a false flag, passing the property's current value with its tag.
        /// The tag numbers must match those in WriteTo.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sAdenvReqUniqId = _is.Read(sAdenvReqUniqId, 0, false);
            iTaskId = _is.Read(iTaskId, 1, false);
            sBizId = _is.Read(sBizId, 2, false);
            process = _is.Read(process, 3, false);
        }
    }

    public class AdvGetBySlotAd : JceStruct
    {
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public string SlotCode { get; set; } = "";
        public int SlotCnt { get; set; }
        public string AdEnvReqUniqId { get; set; } = "";
        public override void ReadFrom(JceInputStream ins)
        {
            vData = (List<byte>)ins.Read(vData, 0, false);
            ReqAdvType = ins.Read(ReqAdvType, 1, false);
            // SlotCnt is on tag 2 and SlotCode is on tag 3, the reverse of their declaration
            // order. The tag, not the property order, ties each field to its slot in the stream.
            SlotCnt = ins.Read(SlotCnt, 2, false);
            SlotCode = ins.Read(SlotCode, 3, false);
            AdEnvReqUniqId = ins.Read(AdEnvReqUniqId, 4, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(vData, 0);
            ous.Write(ReqAdvType, 1);
            ous.Write(SlotCnt, 2);
            ous.Write(SlotCode, 3, true);
            ous.Write(AdEnvReqUniqId, 4, true);
        }
    }

    public class AdvReqBusData : JceStruct
    {
        public string MsgBusName { get; set; } = "";
        public List<byte> vData { get; set; }
        public int ReqAdvType { get; set; }
        public override void ReadFrom(JceInputStream ins)
        {
            MsgBusName = ins.Read(MsgBusName, 0, false);
            vData = (List<byte>)ins.Read(vData, 1, false);
            ReqAdvType = ins.Read(ReqAdvType, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(MsgBusName, 0, true);
            ous.Write(vData, 1);
            ous.Write(ReqAdvType, 2);
        }
    }
}
