using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;

namespace Zenterix.PKPanel.Model
{
    /// <summary>
    /// One anchor of a PK team as the panel shows it, filled from a PKUserInfo. PKViewModel
    /// updates the shown items in place, so each notifies its view.
    /// </summary>
    public class PKAnchorInfo : ObservableObject
    {
        private string _sAvatarUrl = string.Empty;
        public string sAvatarUrl
        {
            get { return _sAvatarUrl; }
            set { Set(ref _sAvatarUrl, value); }
        }

        private string _sNick = string.Empty;
        public string sNick
        {
            get { return _sNick; }
            set { Set(ref _sNick, value); }
        }

        private long _lUid;
        public long lUid
        {
            get { return _lUid; }
            set { Set(ref _lUid, value); }
        }

        private long _lChannelId;
        public long lChannelId
        {
            get { return _lChannelId; }
            set { Set(ref _lChannelId, value); }
        }

        private long _lSubChannelId;
        public long lSubChannelId
        {
            get { return _lSubChannelId; }
            set { Set(ref _lSubChannelId, value); }
        }

        // iSpecialState of the member: 1 while the anchor holds the team's buff
        private int _eBuffState;
        public int eBuffState
        {
            get { return _eBuffState; }
            set { Set(ref _eBuffState, value); }
        }

        private long _lScore;
        public long lScore
        {
            get { return _lScore; }
            set { Set(ref _lScore, value); }
        }

        private long _lRoundScore;
        public long lRoundScore
        {
            get { return _lRoundScore; }
            set { Set(ref _lRoundScore, value); }
        }

        private BitmapImage _imgSource;
        public BitmapImage imgSource
        {
            get { return _imgSource; }
            set { Set(ref _imgSource, value); }
        }
    }
}
