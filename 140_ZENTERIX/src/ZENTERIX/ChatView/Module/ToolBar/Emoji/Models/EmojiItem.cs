/*
 * Holds one emoji entry for the picker: its name, its lock state with lock info, and its type and
 * price values. Only sLockIconPath raises change notification, and the members below it are plain
 * fields.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.Models
{
    public class EmojiItem : EmoticonItemBase
    {
        public string sName { get; set; }
        public string sEmoji { get; set; }
        public bool bIsLocked { get; set; }
        public string sPackageId { get; set; } = "";
        public ZENTERIX.UnavailEmoticon tLockInfo { get; set; }

        public string sLockIconPath 
        {
            get => _sLockIconPath;
            set => Set(ref _sLockIconPath, value);
        }

        public string sEmojiUrl = "";
        public EmoticonType eType = EmoticonType.Small;
        public int iType;
        public int iPrice;

        string _sLockIconPath = "";
    }
}
