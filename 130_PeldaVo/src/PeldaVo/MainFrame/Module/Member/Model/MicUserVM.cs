using BelvaTra.UI;

namespace PeldaVo.MainFrame.Module.Member.Model
{
    /// <summary>
    /// One mic seat of the member panel; bEmpty while nobody sits on it.
    /// </summary>
    public class MicUserVM : ViewModelBase
    {
        private long _lUid;
        public long lUid { get => _lUid; set => SetProperty(ref _lUid, value); }

        private string _sNick = "";
        public string sNick { get => _sNick; set => SetProperty(ref _sNick, value); }

        private string _sAvatar = "";
        public string sAvatar { get => _sAvatar; set => SetProperty(ref _sAvatar, value); }

        private string _sStreamName = "";
        public string sStreamName { get => _sStreamName; set => SetProperty(ref _sStreamName, value); }

        private bool _bMicOpen;
        public bool bMicOpen { get => _bMicOpen; set => SetProperty(ref _bMicOpen, value); }

        private bool _bMicBanned;
        public bool bMicBanned { get => _bMicBanned; set => SetProperty(ref _bMicBanned, value); }

        private bool _bSpeaking;
        public bool bSpeaking { get => _bSpeaking; set => SetProperty(ref _bSpeaking, value); }

        private bool _bEmpty = true;
        public bool bEmpty { get => _bEmpty; set => SetProperty(ref _bEmpty, value); }

        /// <summary>
        /// Frees the seat; the mic state stays, so the owner finds the seat as it was when coming back.
        /// </summary>
        public void Reset()
        {
            lUid = 0;
            sNick = "";
            sAvatar = "";
            sStreamName = "";
            bSpeaking = false;
            bEmpty = true;
        }
    }
}
