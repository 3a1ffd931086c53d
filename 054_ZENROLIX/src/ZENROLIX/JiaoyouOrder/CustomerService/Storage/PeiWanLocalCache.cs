/*
 * Defines the Jce-serialized local cache for the order screens. Its root struct holds two lists:
 * one of order id, time and state records, and one of message id and master uid pairs. Each struct
 * writes and reads its fields under matching numeric tags. Every field is read as not required,
 * with its current value supplied as the default.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENROLIX.JiaoyouOrder.CustomerService.Storage
{
    /// <summary>
    /// 陪玩
    /// </summary>
    public class OfficialPeiWanLocalCache : JceStruct
    {
        /// <summary>
        /// 已完成的订单
        /// </summary>
        public List<OfficialOrderLocalState> vCompletedOfficialOrders = new List<OfficialOrderLocalState>();

        /// <summary>
        /// 成功发送的推荐代玩
        /// </summary>
        public List<SelectedOfficialRcmdMaster> vSelectedOfficialRcmdMasters = new List<SelectedOfficialRcmdMaster>();

        public override void ReadFrom(JceInputStream _is)
        {
            // The existing list instances also give the reader the element type to decode. Tags 0
            // and 1 must match WriteTo, or stored data won't read back into the same lists.
            vCompletedOfficialOrders = (List<OfficialOrderLocalState>)_is.Read(vCompletedOfficialOrders, 0, false);
            vSelectedOfficialRcmdMasters = (List<SelectedOfficialRcmdMaster>)_is.Read(vSelectedOfficialRcmdMasters, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vCompletedOfficialOrders, 0);
            _os.Write(vSelectedOfficialRcmdMasters, 1);
        }
    }


    /// <summary>
    /// 自营订单状态
    /// </summary>
    public class OfficialOrderLocalState : JceStruct
    {
        public string sOrderId { get; set; } = "";

        public long lTime { get; set; }

        public int iState { get; set; }

        /// <summary>
        /// The tag order 0, 1, 2 mirrors WriteTo. Renumbering a tag makes previously cached data
        /// land in the wrong field or fall back to the default.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sOrderId = _is.Read(sOrderId, 0, false);
            lTime = _is.Read(lTime, 1, false);
            iState = _is.Read(iState, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sOrderId, 0, false);
            _os.Write(lTime, 1);
            _os.Write(iState, 2);
        }

    }

    /// <summary>
    /// 已发送的报价消息
    /// </summary>
    public class SelectedOfficialRcmdMaster : JceStruct
    {
        public long lMsgId { get; set; }

        public long lMasterUid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            lMsgId = _is.Read(lMsgId, 0, false);
            lMasterUid = _is.Read(lMasterUid, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lMsgId, 0);
            _os.Write(lMasterUid, 1);
        }
    }
}
