/*
 * Carries what the picker needs to present an unlock offer for a locked emoticon: title,
 * description, action type, jump link, button texts and an optional prop link. All of these raise
 * change notification except the two prop numbers. UnlockEmoticonItem holds just an image key.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.ToolBar.Emoji.Models
{
    public class UnlockEmoticonInfo : ViewModelBase
    {
        public int iUnlockInfoId
        {
            get => _iUnlockInfoId;
            set => Set(ref _iUnlockInfoId, value);
        }

        public int iUnlockType 
        {
            get => _iUnlockType;
            set => Set(ref _iUnlockType, value);
        }

        public string sUnlockTitle
        {
            get => _sUnlockTitle;
            set => Set(ref _sUnlockTitle, value);
        }

        public string sUnlockDesc
        {
            get => _sUnlockDesc;
            set => Set(ref _sUnlockDesc, value);
        }
        public ZENTERIX.EUnavailEmoticonActionType eGoType 
        { 
            get => _eGoType;
            set => Set(ref _eGoType, value);
        }
        public string sJumpUrl
        {
            get => _sJumpUrl;
            set => Set(ref _sJumpUrl, value);
        }
        public string sButtonText
        {
            get => _sButtonText;
            set => Set(ref _sButtonText, value);
        }

        public string sButtonType
        {
            get => _sButtonType;
            set => Set(ref _sButtonType, value);
        }

        public bool bShowExtraContent
        {
            get => _bShowExtraContent;
            set => Set(ref _bShowExtraContent, value);
        }

        public string sPropUrl
        {
            get => _sPropUrl;
            set => Set(ref _sPropUrl, value);
        }

        public string sExtraButtonText
        {
            get => _sExtraButtonText;
            set => Set(ref _sExtraButtonText, value);
        }

        /// <summary>
        /// These are plain properties with no change notification; both stay at -1 until a caller
        /// assigns a prop type and count.
        /// </summary>
        public int iPropType { get; set; } = -1;

        public int iPropCount { get; set; } = -1;

        /// <summary>
        /// A new record starts with id -1, button type as the string "1", extra content hidden, and
        /// every other text empty except the default button label.
        /// </summary>
        int _iUnlockInfoId = -1;
        int _iUnlockType;
        string _sUnlockTitle = "";
        string _sUnlockDesc = "";
        ZENTERIX.EUnavailEmoticonActionType _eGoType;
        string _sJumpUrl = "";
        string _sButtonText = "立即解锁";
        string _sButtonType = "1";
        bool _bShowExtraContent;
        string _sPropUrl = "";
        string _sExtraButtonText = "";
    }

    /// <summary>
    /// Kept apart from EmoticonItemBase: it carries only the image key, with no id or package.
    /// </summary>
    public class UnlockEmoticonItem:ViewModelBase 
    {
        public string sImageKey
        {
            get => _sImageKey;
            set => Set(ref _sImageKey, value);
        }

        string _sImageKey = "";
    }
}
