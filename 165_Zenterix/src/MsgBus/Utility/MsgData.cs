/*
 * Plain data holders for sending a gift: SendModel carries the request and its callback, and
 * SendGiftRsp carries the result. Both constructors set their text fields to "", so those fields
 * are not null.
 */
using System;

namespace MsgBus.Utility
{
    public class SendGiftRsp
    {
        public int iRetCode { get; set; }
        public string sRspMsg { get; set; }
        public int iPayRespCode { get; set; }

        public int iItemType { get; set; }
        public int iItemCount { get; set; }

        public int iItemGoldBean { get; set; }
        public string sItemGiftPicUrl { get; set; } //富文本简化，图片URL

        public object objExInfo { get; set; }

        public SendGiftRsp()
        {
            sRspMsg = "";
            sItemGiftPicUrl = "";
        }
    }


    class SendModel 
    {
        public long lPid { get; set; }
        public int iItemId { get; set; }
        public int iItemCount { get; set; }
        public int itemGoldBean { get; set; }
        public string itemGiftPicUrl { get; set; } //送礼的图片

        public bool bIsJiaoyou { get; set; }

        public long lReceiveGiftUid { get; set; }

        public long lRoomId { get; set; }

        public object objExInfo { get; set; }

        /// <summary>
        /// Receives the SendGiftRsp built for this request.
        /// </summary>
        public Action<SendGiftRsp> actCallBack { get; set; }

        public SendModel() 
        {
            itemGiftPicUrl = "";
        }
    }
}
