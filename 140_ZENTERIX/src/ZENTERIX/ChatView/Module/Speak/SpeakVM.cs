using System;
using System.Windows.Input;
using BelvaTra.UI;
using Zenterix.ChatView.ViewModel;

namespace Zenterix.ChatView.Module.Speak
{
    /// <summary>
    /// The chat's speak box as the emoji pickers and the fans badge reach it.
    /// </summary>
    public class SpeakVM : ViewModelBase
    {
        private static readonly Lazy<SpeakVM> lazy = new Lazy<SpeakVM>(() => new SpeakVM());
        public static SpeakVM Instance => lazy.Value;

        /// <summary>
        /// Puts a small emoji's name into the box at the caret (ChatEntry sets it).
        /// </summary>
        public Action<string> ActInsertNormalEmoji { get; set; }

        /// <summary>
        /// Sends the text given at once, as a line of its own (a big emoji goes as its name).
        /// </summary>
        public ICommand SpeakCmd { get; } = new DelegateCommand(o => ChatViewVM.Instance.SendMessage(o as string));

        /// <summary>
        /// The viewer's fans badge state, mirrored here by FansBadgeVMEx.
        /// </summary>
        public int iFansBadgeStatus { get; set; }
    }
}
