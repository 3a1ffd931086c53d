/*
 * Data types for the subscription list: GameTypeItem pairs a game type name with its number, and
 * SubscribeItem holds one subscribed entry. SubscribeItem's display fields go through SetProperty
 * from ViewModelBase so bound views can follow changes. Its id, type, time and count fields are
 * plain auto-properties that raise nothing when reassigned.
 */
using BelvaTra;
using BelvaTra.UI;

namespace DaldeVio.Module.Subscribe.Model
{
    public class GameTypeItem
    {
        public string sGameTypeName { get; set; }
        public int iGameType { get; set; }
    }
    public class SubscribeItem : ViewModelBase
    {
        public long lUserId { get; set; }


        /// <summary>
        /// The notifying string fields start as empty strings rather than null; sCount, a plain
        /// auto-property, starts as null.
        /// </summary>
        private string _sNick = "";
        public string sNick
        {
            get { return _sNick; }
            set
            {
                SetProperty(ref _sNick, value);
            }
        }

        private string _sGame = "";
        public string sGame
        {
            get { return _sGame; }
            set
            {
                SetProperty(ref _sGame, value);
            }
        }
        private bool _bIsLive;
        /// <summary>
        /// Exposed as bLive but backed by _bIsLive.
        /// </summary>
        public bool bLive
        {
            get { return _bIsLive; }
            set
            {
                SetProperty(ref _bIsLive, value);
            }
        }
        private bool _bPlayback;
        public bool bPlayback
        {
            get { return _bPlayback; }
            set
            {
                SetProperty(ref _bPlayback, value);
            }
        }
        public int iSourceType { get; set; }
        public int iGameId { get; set; }

        private string _sLiveDesc = "";
        public string sLiveDesc
        {
            get { return _sLiveDesc; }
            set
            {
                SetProperty(ref _sLiveDesc, value);
            }
        }

        public long lEndTime { get; set; }

        private string _sCoverImageUrl = "";
        public string sCoverImageUrl
        {
            get { return _sCoverImageUrl; }
            set { SetProperty(ref _sCoverImageUrl, value); }
        }

        private bool _bShowSchedule = false;
        public bool bShowSchedule
        {
            get { return _bShowSchedule; }
            set { SetProperty(ref _bShowSchedule, value); }
        }
        private string _sScheduleTime = "";
        public string sScheduleTime
        {
            get { return _sScheduleTime; }
            set { SetProperty(ref _sScheduleTime, value); }
        }
        private string _sScheduleDescription = "";
        public string sScheduleDescription
        {
            get { return _sScheduleDescription; }
            set { SetProperty(ref _sScheduleDescription, value); }
        }

        private string _sAvtar = "";
        public string sAvtar
        {
            get
            {
                return _sAvtar;
            }
            set
            {
                SetProperty(ref _sAvtar, value);
            }
        }

        /// <summary>
        /// Not routed through SetProperty, so a change after binding is not announced by this
        /// class.
        /// </summary>
        public string sCount { get; set; }

        public int iGameType { get; set; }

        public long lPresenterId { get; set; }
    }
}
