extern alias chatview;

using SendModel = chatview::ElteVio.SendModel;

namespace ElteVio
{
    /// <summary>
    /// Sends a gift through the client's gift request (165), as 073's helper does, and gives the text
    /// of a pay code (126); the model and answer are 140's build of 038's ElteVioService.
    /// </summary>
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

        public static string GetPropRetCode(int code)
        {
            return Zenterix.MsgBus.SendGiftHelper.GetPropRetCode(code);
        }
    }
}
