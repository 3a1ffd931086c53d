/*
 * Defines the shared base for picker items (image key, emoticon id, numeric package id), an empty
 * meme item type, and a meme tab that holds a package's name, authorization state, prompt texts
 * and meme list.
 */
using BelvaTra.UI;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.Models
{
    public class EmoticonItemBase:ViewModelBase
    {
        public string sImageKey
        {
            get => _sImageKey;
            set => Set(ref _sImageKey, value);
        }

        /// <summary>
        /// Unlike sImageKey, the id and package id below are plain properties and raise no change
        /// notification.
        /// </summary>
        public string sEmoticonId { get; set; } = "";

        public long lPackageId { get; set; }

        string _sImageKey = "";
    }

    public class MemeItem : EmoticonItemBase
    {
    }

    public class MemeTab : ViewModelBase
    {
        public long lPackageId { get; set; }

        public string sPackageName
        {
            get => _sPackageName;
            set => Set(ref _sPackageName, value);
        }
        public bool bHasEmojiAuth
        {
            get => _bHasEmojiAuth;
            set => Set(ref _bHasEmojiAuth, value);
        }

        public string sMemeExpireTime
        {
            get => _sMemeExpireTime;
            set => Set(ref _sMemeExpireTime, value);
        }

        public string sMemeTopTipContent
        {
            get => _sMemeTopTipContent;
            set => Set(ref _sMemeTopTipContent, value);
        }
        public string sMemeAuthContent
        {
            get => _sMemeAuthContent;
            set => Set(ref _sMemeAuthContent, value);
        }

        /// <summary>
        /// Replacing this list raises notification, unlike EmojiTab.vEmoji; it stays null until it
        /// is assigned.
        /// </summary>
        public ObservableCollection<MemeItem> vMemeList
        {
            get => _vMemeList;
            set => Set(ref _vMemeList, value);
        }

        bool _bHasEmojiAuth;
        string _sPackageName = "";
        string _sMemeExpireTime = "";
        /// <summary>
        /// Default prompt and button texts, shown until a caller sets other values.
        /// </summary>
        string _sMemeTopTipContent = "解锁时下热梗，做弹幕最靓的仔~";
        string _sMemeAuthContent = "立即解锁";
        ObservableCollection<MemeItem> _vMemeList;
    }
}
