/*
 * Describes a broadcast rich text line: a background image or colour, a click action, a cursor
 * name, and an ordered list of pieces. Each piece has its own text, icon and colour. Strings and
 * the list start empty, and CursorStyle starts as Arrow.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// TextIcon and ItemText start empty, and TextColor starts at -1.
    /// </summary>
    public class ContentItem
    {
        public string ItemText { get; set; } = "";
        public string TextIcon { get; set; } = "";
        public int TextColor { get; set; } = -1;
    }

    public class MessageRichTextVec
    {
        public long CurPid { get; set; }          //点击信息流 接收方的 pid
        public string BackImage { get; set; } = "";                       //背景图片地址
        public int BackgroundColor { get; set; }                //背景颜色
        public string Action { get; set; } = "";                           //跳转链接
        public List<ContentItem> ContentItems { get; set; } = new List<ContentItem>();
        public string CursorStyle { get; set; } = "Arrow";
    }
}
