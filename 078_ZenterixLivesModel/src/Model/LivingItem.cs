/*
 * Holds the data for one live item: numeric ids and display texts parsed from a list reply, plus
 * two icon values whose setters raise change notifications.
 */
namespace Zenterix.LivesModel.Model
{
  using BelvaTra.UILibrary.Helper;
    using System.Windows.Media.Imaging;

    class LivingItem : ViewModelBase
    {
        /// <summary>
        /// These four ids are plain auto-properties and raise no change notification, so a binding
        /// only sees the value present when it first reads them.
        /// </summary>
        public long lPid { get; set; }
        public long lChannelId { get; set; }
        public long lSubchannel { get; set; }
        public int iGameId { get; set; }

        private string _sTVIcon = "";
        public string sTVIcon
        {
            get { return _sTVIcon; }
            set { Set("sTVIcon", ref _sTVIcon, value); }
        }

        private BitmapImage _videoIcon;
        public BitmapImage VideoIcon
        {
            get { return _videoIcon; }
            set
            {
                // Raises the notification on every assignment, including one that repeats the
                // current image.
                _videoIcon = value;
                RaisePropertyChanged("VideoIcon");
            }
        }

        public string sPopularity { get; set; } = "0";

        public string sNick { get; set; } = "";

        public string sLiveDesc { get; set; } = "";

        public string sVideoUrl { get; set; } = "";

        public string sAvatarUrl { get; set; } = "";
    }
}
