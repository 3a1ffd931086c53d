/*
 * Builds the display pieces of a chat line and the models that hold them. Each Make method in
 * UIElementHelper wraps one payload class in a ChatMsgUIElement, tagged with its element type and
 * a width; image and badge widths add their left and right margins. ChatMsgLayoutInfo keeps these
 * elements as a list of lists, and ChatMsgItem holds one or two such layouts with the sender's
 * identity. GetExeResourceImageByUri loads bitmaps by absolute URI into a static cache shared by
 * all callers.
 */
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// Payload of an image element. iWidth and iHeight hold the image size alone, and the margins
    /// are kept separately in ImageMargins.
    /// </summary>
    public class ChatMsgImageElement
    {
        public Thickness ImageMargins { get; set; }
        public ImageSource bmpImage { get; set; }
        public int iHeight { get; set; }
        public int iWidth { get; set; }
    }
    /// <summary>
    /// Payload of a fan badge element. Its display width is read from FansInfo.iBadgeWidth when
    /// MakeBadgeElement builds it.
    /// </summary>
    public class ChatMsgFansBadgeElement
    {
        public Thickness BadgeMargins { get; set; }
        public BadgeFans FansInfo { get; set; }
    }

    /// <summary>
    /// Payload of a plain text element. The defaults are an empty string, size 12 and colour -1,
    /// and MakeTextElement overwrites all of them.
    /// </summary>
    public class ChatMsgTextElement
    {
        public string sText { get; set; } = "";
        public int iFontSize { get; set; } = 12;
        public int iTextColor { get; set; } = -1;
        public int iWidth { get; set; }
    }
    /// <summary>
    /// Payload of a clickable nick. objMsgItem is typed object, so it can point back to any kind of
    /// message the nick came from.
    /// </summary>
    public class ChatMsgNickButtonElement
    {
        public string sText { get; set; } = "";
        public int iTextColor { get; set; } = -1;
        public int iWidth { get; set; }
        public object objMsgItem { get; set; }
    }
    /// <summary>
    /// Has the same fields as ChatMsgTextElement but is a distinct type, tagged Element_kBoderText.
    /// </summary>
    public class ChatMsgBorderTextElement
    {
        public string sText { get; set; } = "";
        public int iFontSize { get; set; } = 12;
        public int iTextColor { get; set; } = -1;
        public int iWidth { get; set; }
    }
    public class UIElementHelper
    {
        /// <summary>
        /// The width is the image width plus the margins, each truncated to int. For width 20 and
        /// margins 2.5 and 3, the result is 20 + 2 + 3 = 25. The height does not affect the width.
        /// If anything throws, the method returns null.
        /// </summary>
        public static ChatMsgUIElement MakeImageElement(ImageSource img, int imgWidth, int imgHeight, Thickness imgMargin)
        {
            try
            {
                ChatMsgImageElement info = new ChatMsgImageElement();
                info.ImageMargins = imgMargin;
                info.bmpImage = img;
                info.iWidth = imgWidth;
                info.iHeight = imgHeight;
                return new ChatMsgUIElement() { eType = ChatMsgUIElementType.Element_kImage, objItem = info, iShowWidth = imgWidth + (int)imgMargin.Left + (int)imgMargin.Right};
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Works like MakeImageElement, using the badge width. For width 30 and margins 4 and 4,
        /// the result is 38. If reading fanInfo.iBadgeWidth throws, as with a null reference, the
        /// method returns null.
        /// </summary>
        public static ChatMsgUIElement MakeBadgeElement(BadgeFans fanInfo, Thickness badgeMargin)
        {
            try
            {
                ChatMsgFansBadgeElement info = new ChatMsgFansBadgeElement();
                info.BadgeMargins = badgeMargin;
                info.FansInfo = fanInfo;
                return new ChatMsgUIElement() { eType = ChatMsgUIElementType.Element_kFansBadge, objItem = info, iShowWidth = fanInfo.iBadgeWidth + (int)badgeMargin.Left + (int)badgeMargin.Right };
            }
            catch { }
            return null;
        }
        /// <summary>
        /// The caller supplies the width already measured. It is stored unchanged in both the
        /// payload and the wrapper.
        /// </summary>
        public static ChatMsgUIElement MakeTextElement(string sContent, int iFontSize, int iColor, int iShowWidth)
        {
            try
            {
                ChatMsgTextElement info = new ChatMsgTextElement();
                info.sText = sContent;
                info.iFontSize = iFontSize;
                info.iTextColor = iColor;
                info.iWidth = iShowWidth;
                return new ChatMsgUIElement() { eType = ChatMsgUIElementType.Element_kText, objItem = info, iShowWidth = iShowWidth};
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Identical to MakeTextElement except for the element type tag.
        /// </summary>
        public static ChatMsgUIElement MakeBorderTextElement(string sContent, int iFontSize, int iColor, int iShowWidth)
        {
            try
            {
                ChatMsgBorderTextElement info = new ChatMsgBorderTextElement();
                info.sText = sContent;
                info.iFontSize = iFontSize;
                info.iTextColor = iColor;
                info.iWidth = iShowWidth;
                return new ChatMsgUIElement() { eType = ChatMsgUIElementType.Element_kBoderText, objItem = info, iShowWidth = iShowWidth };
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Takes no font size. It keeps objMsgItem so the nick element can refer back to its
        /// message.
        /// </summary>
        public static ChatMsgUIElement MakeNickElement(string sNick, int iShowWidth, int iColor, object objMsgItem)
        {
            try
            {
                ChatMsgNickButtonElement info = new ChatMsgNickButtonElement();
                info.sText = sNick;
                info.iTextColor = iColor;
                info.iWidth = iShowWidth;
                info.objMsgItem = objMsgItem;

                return new ChatMsgUIElement()
                {
                    eType = ChatMsgUIElementType.Element_kNickButton,
                    objItem = info,
                    iShowWidth = iShowWidth
                };
            }
            catch { }
            return null;
        }

        /// <summary>
        /// A null or empty URI returns null. Relative or malformed URIs make the Uri constructor
        /// throw, so they also give null, and nothing is cached for them, so a later call tries
        /// again.
        /// </summary>
        public static BitmapImage GetExeResourceImageByUri(string sResourceUri)
        {
            try
            {
                if (String.IsNullOrEmpty(sResourceUri))
                {
                    return null;
                }
                // The cache is checked under the lock, but loading happens outside it. Two threads
                // can therefore load the same URI at once.
                lock (dictExeImage)
                {
                    if (dictExeImage.ContainsKey(sResourceUri))
                    {
                        return dictExeImage[sResourceUri];
                    }
                }
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(sResourceUri, UriKind.Absolute);
                // OnLoad reads the whole image at EndInit. Freeze then makes the bitmap read-only
                // so it can be shared across threads.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                bi.Freeze();

                lock (dictExeImage)
                {
                    // This re-check keeps the first stored bitmap when a second loader finishes
                    // later. The later caller still returns its own copy.
                    if (!dictExeImage.ContainsKey(sResourceUri))
                    {
                        dictExeImage.Add(sResourceUri, bi);
                    }
                }
                return bi;
            }
            catch { }
            return null;
        }
        /// <summary>
        /// Keyed by the exact URI string. Nothing here removes entries, so it grows with each
        /// distinct URI.
        /// </summary>
        static private Dictionary<string, BitmapImage> dictExeImage = new Dictionary<string, BitmapImage>();
    }
    /// <summary>
    /// Being a struct, an item read from a List&lt;StructContent&gt; is a copy, so changing it does
    /// not change the list.
    /// </summary>
    public struct StructContent
    {
        public bool IsText { get; set; }
        public string sContent { get; set; }
        public string sEmoji { get; set; }
    }
    /// <summary>
    /// A new layout starts with IsPureText true and empty lists.
    /// </summary>
    public class ChatMsgLayoutInfo
    {
        public string sShowContent { get; set; } = "";
        /// <summary>
        /// Holds nested lists of the elements made by UIElementHelper.
        /// </summary>
        public List<List<ChatMsgUIElement>> vMsgUI { get; set; } = new List<List<ChatMsgUIElement>>();
        public bool IsPureText { get; set; } = true;
        public List<StructContent> vContent { get; set; } = new List<StructContent>();
        public int iConentTopOffset { get; set; }
    }
    /// <summary>
    /// msgLayout is never null on creation, while msgTopNobleLayout stays null until assigned.
    /// </summary>
    public class ChatMsgItem : BaseMsgItem
    {
        public ChatMsgLayoutInfo msgLayout { get; set; } = new ChatMsgLayoutInfo();
        public ChatMsgLayoutInfo msgTopNobleLayout { get; set; }
        public long Uid { get; set; }//发言者的Uid
        public string Nick { get; set; }//发言者昵称
        public long YYImid { get; set; }
    }
}
