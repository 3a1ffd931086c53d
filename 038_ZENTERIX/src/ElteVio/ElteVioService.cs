/*
 * Defines plain data carriers for a gift-send call. SendModel holds the request fields and the
 * callback that receives a SendGiftRsp. SendGiftRsp holds the result codes and the gift details
 * returned. Neither class contains logic. String properties start as empty strings rather than
 * null, and iFromType starts at 9. objExInfo and the callback start as null.
 */
using System;

namespace ElteVio
{
    public class SendModel
    {
        //目标人ID
        public long lPid { get; set; }

        //道具ID
        public int iItemId { get; set; }

        //道具数量
        public int iItemCount { get; set; }

        //道具话单价
        public int itemGoldBean { get; set; }

        //是否送交友连写		
        public bool bIsJiaoyou { get; set; }

        //接收方id
        public long lReceiveGiftUid { get; set; }

        //房间ID
        public long lRoomId { get; set; }

        //回调函数
        public Action<SendGiftRsp> actCallBack { get; set; }

        /// <summary>
        /// Starts as "", so an unset picture URL reads as an empty string instead of null.
        /// </summary>
        public string itemGiftPicUrl { get; set; } = "";

        //来源(默认9,表示客户端)
        public int iFromType { get; set; } = 9;

        //乐队相关透传字
        public string audioRoomAppid { get; set; } = "";

        public string audioRoomRoomId { get; set; } = "";

        public string sSourceType { get; set; } = "";

        public object objExInfo { get; set; }
    }

    public class SendGiftRsp
    {
        //外部code，仅在非标准code下p表示返回成功，标准时0表示成功
        public int iRetCode { get; set; }
        //支付的返回code，0表示支付成功否则支付失败
        public int iPayRespCode { get; set; }
        //送出的礼物id
        public int iItemType { get; set; }
        //礼物数量
        public int iItemCount { get; set; }
        //礼物单价
        public int iItemGoldBean { get; set; }
        //回包信息
        public string sRspMsg { get; set; } = "";
        //礼物图片信息，600，600
        public string sItemGiftPicUrl { get; set; } = "";

        /// <summary>
        /// Untyped extra payload with no default, so it stays null unless the sender fills it in.
        /// </summary>
        public object objExInfo { get; set; }
    }
}
