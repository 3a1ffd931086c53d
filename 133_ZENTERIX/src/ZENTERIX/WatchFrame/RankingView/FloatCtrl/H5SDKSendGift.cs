using System;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using MsgBus;

namespace Zenterix.WatchFrame.RankingView.FloatCtrl
{
    /// <summary>
    /// H5页面(sendGift)给当前主播送礼
    /// </summary>
    class H5SDKSendGift
    {
        private static H5SDKSendGift _instance;
        public static H5SDKSendGift Instance()
        {
            return _instance ?? (_instance = new H5SDKSendGift());
        }

        public void reqQuickSendGift(int iCode, int iCount)
        {
            try
            {
                CenterInfo info = CenterInfo.Instance();
                global::MsgBus.Utility.SendGiftHelper.ReqestSendGift(info.lRoomPid, iCode, iCount, 0, "", false, info.lRoomPid, info.lRoomId, rsp =>
                {
                    TafLog log = new TafLog(string.Format("H5SDKSendGift: giftId={0}, giftCount={1}, payCode={2}, msg={3}", iCode, iCount, rsp.iPayRespCode, rsp.sRspMsg), false);
                    CommImpl.Impl.PostMessage(log);
                });
            }
            catch (Exception)
            {
            }
        }
    }
}
