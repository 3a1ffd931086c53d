/*
 * Bindable view-model describing one way to unlock emoji: type, title, description, jump target,
 * parameters, button text and type, and a checked flag. Every property routes its setter through
 * Set from ViewModelBase.
 */
using BelvaTra.UI;
using System.Collections.Generic;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    public class UnlockEmojiInfo : ViewModelBase
    {
        private int _iUnlockType;
        private string _sUnlockTitle = "";
        private string _sUnlockDesc = "";
        private int _iGoType;
        private string _sJumpUrl = "";
        /// <summary>
        /// Starts as an empty dictionary, so mParam is not null until a caller assigns null.
        /// </summary>
        private Dictionary<string, string> _mParam = new Dictionary<string, string>();
        /// <summary>
        /// Default label shown on the unlock button until another value is assigned.
        /// </summary>
        private string _sButtonText = "立即解锁";
        private string _sButtonType = "1";
        private bool _IsChecked;

        public int iUnlockType
        {
            get { return _iUnlockType; }
            set { Set(ref _iUnlockType, value); }
        }
        public string sUnlockTitle
        {
            get { return _sUnlockTitle; }
            set { Set(ref _sUnlockTitle, value); }
        }
        public string sUnlockDesc
        {
            get { return _sUnlockDesc; }
            set { Set(ref _sUnlockDesc, value); }
        }
        public int iGoType
        {
            get { return _iGoType; }
            set { Set(ref _iGoType, value); }
        }
        public string sJumpUrl
        {
            get { return _sJumpUrl; }
            set { Set(ref _sJumpUrl, value); }
        }
        public Dictionary<string, string> mParam
        {
            get { return _mParam; }
            // Only replacing the whole dictionary passes through Set; adding entries to the
            // existing one does not.
            set { Set(ref _mParam, value); }
        }
        public string sButtonText
        {
            get { return _sButtonText; }
            set { Set(ref _sButtonText, value); }
        }
        public string sButtonType
        {
            get { return _sButtonType; }
            set { Set(ref _sButtonType, value); }
        }
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { Set(ref _IsChecked, value); }
        }
    }
}
