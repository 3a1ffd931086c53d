using MsgBus.Utility;

namespace ElteVio
{
    /// <summary>Sends a gift through the client's gift request (165) and hands back its answer.</summary>
    public static class SendGiftHelper
    {
        public static void ReqSendGift(SendModel model)
        {
            if (model == null)
            {
                return;
            }
            MsgBus.Utility.SendGiftHelper.ReqestSendGift(model.lPid, model.iItemId, model.iItemCount, model.itemGoldBean,
                model.itemGiftPicUrl, model.bIsJiaoyou, model.lReceiveGiftUid, model.lRoomId,
                rsp => model.actCallBack?.Invoke(new SendGiftRsp
                {
                    iRetCode = rsp.iRetCode,
                    iPayRespCode = rsp.iPayRespCode,
                    iItemType = rsp.iItemType,
                    iItemCount = rsp.iItemCount,
                    iItemGoldBean = rsp.iItemGoldBean,
                    sRspMsg = rsp.sRspMsg,
                    sItemGiftPicUrl = rsp.sItemGiftPicUrl,
                    objExInfo = rsp.objExInfo
                }), model.objExInfo);
        }
    }
}
