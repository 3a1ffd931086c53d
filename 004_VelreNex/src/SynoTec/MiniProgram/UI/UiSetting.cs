using System;
using System.ComponentModel;

namespace SynoTec.MiniProgram.UI
{
    /// <summary>
    /// What the mini program windows' title shows: whether the program was opened from a program
    /// entry, and whether that entry is the user's.
    /// </summary>
    public class UiSetting : INotifyPropertyChanged
    {
        private static readonly Lazy<UiSetting> lazyInstance = new Lazy<UiSetting>(() => new UiSetting());
        public static UiSetting Instance => lazyInstance.Value;

        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isProgramEntry;
        public bool IsProgramEntry
        {
            get { return _isProgramEntry; }
            set { _isProgramEntry = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsProgramEntry))); }
        }

        private bool _isProgramEntryUser;
        public bool IsProgramEntryUser
        {
            get { return _isProgramEntryUser; }
            set { _isProgramEntryUser = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsProgramEntryUser))); }
        }
    }
}
