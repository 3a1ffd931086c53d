/*
 * Describes one emoji tab with its id, cover key, type and the items it lists; the id, cover key
 * and type raise change notification.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.Models
{
    public class EmojiTab : ViewModelBase
    {
        public string sTabId
        {
            get => _sTabId;
            set => Set(ref _sTabId, value);
        }
        public string sCoverKey 
        {
            get => _sCoverKey; 
            set => Set(ref _sCoverKey, value); 
        }
        public int iType
        {
            get => _iType;
            set => Set(ref _iType, value);
        }

        int _iType;
        string _sTabId = "1";
        string _sCoverKey = "";

        /// <summary>
        /// The setter raises no notification, so bound views follow items that are added or
        /// removed, not a collection that is replaced.
        /// </summary>
        public ObservableCollection<EmojiItem> vEmoji { get; set; } = new ObservableCollection<EmojiItem>();
    }
}
