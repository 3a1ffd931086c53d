/*
 * Describes a public screen card: user logos, user name, title, body lines, background, and an
 * optional button with text, colour, image and link. Every nested text object and list starts
 * non-null, and the strings start empty. The lists take any number of entries, so the limits noted
 * on them are not enforced here.
 */
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// Text with an int colour. TextColor starts at -1, the same as ContentItem.
    /// </summary>
    public class PublicMessageTextItem
    {
        public string ItemText { get; set; } = "";
        public int TextColor { get; set; } = -1;
    }

    public class UserLogoItem
    {
        public string LogoUrl { get; set; } = "";
    }

    public class PublicMessageAreaItemVec
    {
        public long CurPid { get; set; }          //点击信息流 接收方的 pid
        /// <summary>
        /// Starts as an empty list, never null.
        /// </summary>
        public List<UserLogoItem> UserLogos { get; set; } = new List<UserLogoItem>(); //最多显示两个

        public PublicMessageTextItem UserName { get; set; } = new PublicMessageTextItem();      //用户名
        public PublicMessageTextItem Title { get; set; } = new PublicMessageTextItem();         //内容标题 可能含有 icon ，比如 “水花” icon
        public List<PublicMessageTextItem> TextItems { get; set; } = new List<PublicMessageTextItem>();     //内容体 最多显示两行，超出后 显示 ...

        public string BackImage { get; set; } = "";                       //背景图片地址
        public int BackgroundColor { get; set; }                //背景颜色

        /// <summary>
        /// ShowButton starts false, while the button fields below keep their empty or -1 defaults.
        /// </summary>
        public bool ShowButton { get; set; }                //是否有按钮
        public PublicMessageTextItem ButtonText { get; set; } = new PublicMessageTextItem();   //按钮文本
        public int ButtonColor { get; set; } = -1;              //按钮，文本颜色
        public string ButtonImage { get; set; } = "";                     //按钮图片地址
        public string ButtonLink { get; set; } = "";                      //点击按钮后，跳转的地址

    }
}
