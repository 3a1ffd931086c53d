using System;

namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" parts' form of the gift request: MsgBus.Utility.SendGiftHelper (165) sends it,
    /// and its answer is handed back as the pay code, message, item type, count, price and picture.
    /// </summary>
    public static class SendGiftHelper
    {
        public static void ReqSendGift(long pid, long tid, long sid, int itemId, int itemCount, int itemGoldBean, string picUrl,
            bool isJiaoYou, long receiverUid, long roomId, Action<int, string, int, int, int, string> payRespBack)
        {
            global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(pid, itemId, itemCount, itemGoldBean, picUrl, isJiaoYou, receiverUid, roomId,
                (rsp) => payRespBack?.Invoke(rsp.iPayRespCode, rsp.sRspMsg, rsp.iItemType, rsp.iItemCount, rsp.iItemGoldBean, rsp.sItemGiftPicUrl));
        }

        /// <summary>
        /// As ReqSendGift, handing objInfo back with the answer so that the caller's own state
        /// reaches its answer handler.
        /// </summary>
        public static void ReqSendGiftEx(long pid, long tid, long sid, int itemId, int itemCount, int itemGoldBean, string picUrl,
            bool isJiaoYou, long receiverUid, long roomId, object objInfo, Action<int, string, int, int, int, string, object> payRespBack)
        {
            ReqSendGift(pid, tid, sid, itemId, itemCount, itemGoldBean, picUrl, isJiaoYou, receiverUid, roomId,
                (code, msg, type, count, goldBean, pic) => payRespBack?.Invoke(code, msg, type, count, goldBean, pic, objInfo));
        }

        /// <summary>The text shown for a pay code when the server sends none.</summary>
        public static string GetPropRetCode(int code)
        {
            return code == (int)ResultType.Success ? "消费成功!" : string.Format("道具赠送失败({0})", code);
        }
    }

    /// <summary>
    /// Pay codes of the gift answer. 0 is success; the code names no value for NoEnoughVip, so it
    /// takes none that the server sends.
    /// </summary>
    public enum ResultType
    {
        Success = 0,
        NoEnoughVip = -1,
    }
}
