/*
 * Holds the settings for one payment message box request: owner window, coin text in MsgCoin, a
 * title defaulting to 支付订单, button labels and an untyped callback; unlike the DraroRia box it has
 * no icon fields.
 */
using System;
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class HYCoinMessageBoxReq
    {
        /// <summary>
        /// 父窗口
        /// </summary>
        public Window pWnd;

        /// <summary>
        /// 文本行高度
        /// </summary>
        public int TextLineHeight { get; set; }

        /// <summary>
        /// 回调函数
        /// </summary>
        public Action<object> act { get; set; }

        public string MsgCoin { get; set; } = "";
        public string TitleText { get; set; } = "支付订单";
        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";

        /// <summary>
        /// 是否有父窗口
        /// </summary>
        public bool HasOwner = true;
    }
}
