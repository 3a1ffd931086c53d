using BelvaTra;
using BelvaTra.UI;
using System.Runtime.CompilerServices;

namespace Zenterix.CloudGame.ViewModel.Model
{
    /// <summary>
    /// One gift message. The count and group fields each come as a number for logic and as a text
    /// form for display.
    /// </summary>
    public class PropSentItem
    {
        #region Property        

        /// <summary>
        ///  房主用户id
        /// </summary>
        public long lRoomOwnerUid { get; set; }

        /// <summary>
        ///  赠礼用户id
        /// </summary>
        public long lSenderUid { get; set; }

        /// <summary>
        /// 赠送人昵称
        /// </summary>
        public string sSenderNick { get; set; }

        /// <summary>
        /// 接受赠礼用户id
        /// </summary>
        public long lRecipientUid { get; set; }

        /// <summary>
        /// 接受礼物用户昵称
        /// </summary>
        public string sRecipientNick { get; set; }

        /// <summary>
        /// 礼物类型
        /// </summary>
        public int iItemType { get; set; }

        /// <summary>
        /// 礼物图片url
        /// </summary>
        public string sPropUrl { get; set; }

        /// <summary>
        /// 礼物数量
        /// </summary>
        public int iItemCount { get; set; }

        /// <summary>
        /// 礼物数量文字 
        /// </summary>
        public string sItemCount { get; set; }

        /// <summary>
        /// 赠礼数量
        /// </summary>
        public int iItemGroup { get; set; }

        /// <summary>
        /// 赠礼数量文字
        /// </summary>
        public string sItemGroup { get; set; }

        /// <summary>
        /// 是否选中了上麦用户赠礼
        /// </summary>
        public bool bIsSentSpecify { get; set; }

        /// <summary>
        /// 发送时间戳
        /// </summary>
        public long lTicks { get; set; }

        #endregion

    }
}
