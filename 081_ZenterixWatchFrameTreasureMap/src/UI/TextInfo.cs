/*
 * Data for one coloured text piece, plus an observable list of such pieces that ColorTextLabel
 * renders as one inline per item. The list can be filled from an array or with
 * collection-initializer syntax.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
namespace Zenterix.WatchFrame.TreasureMap.UI
{
    /// <summary>
    /// 可指定颜色的文本
    /// </summary>
    public class TextInfo
    {
        /// <summary>
        /// Colour comes first, then text. An omitted link stays empty, which ColorTextLabel treats
        /// as no hyperlink, and the underline is off unless requested.
        /// </summary>
        public TextInfo(string color, string text, string link = "", bool linkUnderLine = false)
        {
            this.text = text;
            this.color = color;
            this.link = link;
            this.linkUnderLine = linkUnderLine;
        }
        /// <summary>
        /// 要显示的文本
        /// </summary>
        public string text = "";

        /// <summary>
        /// 文本显示的颜色 0F000000 -- ARGB值
        /// </summary>
        public string color = "0F000000";
        /// <summary>
        /// 文本的超链接 如果为空，该字符串就不作超链处理
        /// </summary>
        public string link = "";
        /// <summary>
        /// 超链接下划线表示
        /// </summary>
        public bool linkUnderLine = false;
    }
    /// <summary>
    /// TextInfo 队列,用于观察者模式
    /// </summary>
    public class TextInfoCollection : ObservableCollection<TextInfo>
    {
        /// <summary>
        /// Copies the array in order. A null array throws inside the try, which is logged and
        /// leaves the collection empty.
        /// </summary>
        public TextInfoCollection(TextInfo[] textInfoList)
        {
            try
            {
                foreach (var item in textInfoList)
                {
                    this.Add(item);
                }
            }
            catch (Exception ex)
            {
                Debugger.Log(3, null, string.Format("[debuginfo] TextInfoCollection fail {0}", ex.Message));
            }
        }

        /// <summary>
        /// The parameterless form allows the collection-initializer syntax the view model uses to
        /// build each label.
        /// </summary>
        public TextInfoCollection() { }
    }
}
