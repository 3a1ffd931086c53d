/*
 * Data holder for a TV barrage entry; the HasFans and HasNoble flags are set separately from Fans
 * and Noble, so they can disagree.
 */
using Zenterix.ChatView.UI;
using ZENTERIX;

using Zenterix.ChatView.ViewModel;


namespace Zenterix.ChatView.Module.Chat.Model
{
    /// <summary>
    /// 电视弹幕类
    /// </summary>
    internal class TvBarrageItem
    {
        public bool HasFans { get; set; }
        public BadgeFans Fans { get; set; }
        public string Nick { get; set; }
        public string Content { get; set; }
        public int TVColor { get; set; }
        public bool HasNoble { get; set; }
        public NobleBase Noble { get; set; }
    }
}
