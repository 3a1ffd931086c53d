using System;
using System.Windows;

namespace Zenterix.MessageBus.CmdIM
{
    /// <summary>
    /// 与某用户聊天命令
    /// </summary>
    public class ChatToUser

    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public Int64 lUid { get; set; }

        /// <summary>
        /// 用户Nick
        /// </summary>
        public string sNick { get; set; } = "";

        /// <summary>
        /// 用户头像
        /// </summary>
        public string sAvatar { get; set; } = "";

        /// <summary>
        /// 是否弹出聊天窗，某些情况下不能弹出太多聊天窗，只更新头像列表
        /// </summary>
        public bool bReOpenImWin { get; set; } = true;

        /// <summary>
        /// 用户是否关注
        /// </summary>
        public bool bSubscribe { get; set; } = false;

        /// <summary>
        /// 关联的交友订单id
        /// </summary>
        public string sJiaoyouOrderId { get; set; } = "";
        /// <summary>
        /// 交友订单状态
        /// </summary>
        public int iJiaoyouOrderState { get; set; } = 0;
    }

}
