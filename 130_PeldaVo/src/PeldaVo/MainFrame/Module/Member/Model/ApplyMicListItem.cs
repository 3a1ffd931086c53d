using BelvaTra.UI;

namespace PeldaVo.MainFrame.Module.Member.Model
{
    /// <summary>
    /// A listener asking the owner for a seat.
    /// </summary>
    public class ApplyMicListItem : ViewModelBase
    {
        private long _lUid;
        public long lUid { get => _lUid; set => SetProperty(ref _lUid, value); }

        private string _sNick = "";
        public string sNick { get => _sNick; set => SetProperty(ref _sNick, value); }

        private string _sAvatarUri = "";
        public string sAvatarUri { get => _sAvatarUri; set => SetProperty(ref _sAvatarUri, value); }

        private string _sStreamName = "";
        public string sStreamName { get => _sStreamName; set => SetProperty(ref _sStreamName, value); }

        private bool _bMicOpened;
        public bool bMicOpened { get => _bMicOpened; set => SetProperty(ref _bMicOpened, value); }
    }
}
