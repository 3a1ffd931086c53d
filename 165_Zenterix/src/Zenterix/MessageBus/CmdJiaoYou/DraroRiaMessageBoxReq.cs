/*
 * Holds the settings for one DraroRia message box request: an owner window, message and title
 * text, button labels, icon choice and an untyped callback, with defaults so a caller sets only
 * what differs.
 */
using System;
using System.Windows;

namespace Zenterix.MessageBus.CmdJiaoYou
{
    public class DraroRiaMessageBoxReq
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

        /// <summary>
        /// Unlike pWnd and act, which start null, the text fields all start with a value.
        /// </summary>
        public string MsgText { get; set; } = "";
        public string TitleText { get; set; } = "提示";
        public bool CancelVisible { get; set; } = true;
        public string OkContent { get; set; } = "确定";
        public string CancelContent { get; set; } = "取消";
        public int IconType { get; set; } = 1;
        public bool IconVisible { get; set; } = true;

        /// <summary>
        /// 是否有父窗口
        /// </summary>
        public bool HasOwner = true;
    }
}
