using BelvaTra.UI;

namespace PeldaVo.MainFrame.Module.Member.Model
{
    /// <summary>
    /// A listener of the room (not on a seat).
    /// </summary>
    public class AudienceVM : ViewModelBase
    {
        private long _lUid;
        public long lUid { get => _lUid; set => SetProperty(ref _lUid, value); }

        private string _sNick = "";
        public string sNick { get => _sNick; set => SetProperty(ref _sNick, value); }

        private string _sAvatar = "";
        public string sAvatar { get => _sAvatar; set => SetProperty(ref _sAvatar, value); }
    }
}
