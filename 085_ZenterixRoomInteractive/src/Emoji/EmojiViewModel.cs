/*
 * View-model classes for emoji items and emoji tabs. Properties that go through the base class's
 * Set are the ones that can raise change notifications to bound views.
 */
using BelvaTra;
using BelvaTra.UILibrary.Helper;
using BelvaTra.Log;
using Zenterix.Converter;

namespace Zenterix.RoomInteractive.Emoji
{
    public class EmojiItem : ViewModelBase
    {
        /// <summary>
        /// sEmoji, sEmojiId and sIndex are plain members that do not go through Set.
        /// </summary>
        public string sEmoji { get; set; }
        public string sEmojiId = "";

        public string sIndex = "default";

        string _sImagePath = "";
        /// <summary>
        /// Unlike the other members of EmojiItem, the image path goes through Set.
        /// </summary>
        public string sImagePath
        {
            get
            {
                return _sImagePath;
            }
            set
            {
                Set(nameof(sImagePath), ref _sImagePath, value);
            }
        }

        public EmojiItem(string emoji)
        {
            this.sEmoji = emoji;
        }

        public EmojiItem()
        {

        }
    }

    /// <summary>
    /// Every EmojiTab property goes through Set. TabId defaults to "1", the cover to an empty
    /// string, and iType and IsChecked to their type defaults.
    /// </summary>
    public class EmojiTab : ViewModelBase
    {
        string _sCover = "";
        public string sCover
        {
            get { return _sCover; }
            set
            {
                Set(nameof(sCover), ref _sCover, value);
            }
        }

        string _TabId = "1";
        public string TabId
        {
            get { return _TabId; }
            set
            {
                Set(nameof(TabId), ref _TabId, value);
            }
        }

        int _iType;
        public int iType
        {
            get { return _iType; }
            set
            {
                Set(nameof(iType), ref _iType, value);
            }
        }

        bool _IsChecked;
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { Set(nameof(IsChecked), ref _IsChecked, value); }
        }

        public EmojiTab() { }
    }
}
