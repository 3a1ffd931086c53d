/*
 * A bindable entry for the best-user list. Its properties pass their names to ViewModelBase.Set,
 * and the three public fields are plain values without notification. WeekstarBest reads lTid and
 * lPid to pick the tooltip and decide whether a click jumps to a channel.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace Zenterix.PropModule.ViewModel.WeekStar
{
    class WeekStarBestUser : ViewModelBase
    {
        #region load data(abount)
        /// <summary>
        /// These are fields, not properties, so WPF bindings cannot target them and changes raise
        /// no notification. A nonzero lTid makes the entry clickable in WeekstarBest.
        /// </summary>
        public long lTid = 0;
        public long lSid = 0;
        public long propId = 0;
        #endregion

        #region bind data(about user)
        private long _lPid = 0;
        /// <summary>
        /// In WeekstarBest, a value of 0 combined with lTid 0 selects the no-anchor-on-list
        /// tooltip, and a click passes this value to JumpChannel.
        /// </summary>
        public long lPid
        {
            get { return _lPid; }
            set { Set("lPid", ref _lPid, value); }
        }

        private int _iCount = 0;
        public int iCount
        {
            get { return _iCount; }
            set
            {
                Set("iCount", ref _iCount, value);
            }
        }

        private BitmapImage _sPropImage;
        public BitmapImage sPropImage
        {
            get { return _sPropImage; }
            set
            {
                Set("sPropImage", ref _sPropImage, value);
            }
        }

        /// <summary>
        /// The name and nick default to a single space rather than null.
        /// </summary>
        private string _sPropName = " ";
        public string sPropName
        {
            get { return _sPropName; }
            set { Set("sPropName", ref _sPropName, value); }
        }
       
        private string _sNick = " ";
        public string sNick
        {
            get { return _sNick; }
            set { Set("sNick", ref _sNick, value); }
        }

        private string _sImage;
        public string sImage
        {
            get { return _sImage; }
            set { Set("sImage", ref _sImage, value); }
        }

        /// <summary>
        /// Starts true, while the live and user flags start false.
        /// </summary>
        private bool _bIsPropNull = true;
        public bool bIsPropNull
        {
            get { return _bIsPropNull; }
            set { Set("bIsPropNull", ref _bIsPropNull, value); }
        }

        private bool _bIsUserUnNull = false;
        public bool bIsUserUnNull
        {
            get { return _bIsUserUnNull; }
            set { Set("bIsUserUnNull", ref _bIsUserUnNull, value); }
        }

        private bool _bIsLiveing = false;
        public bool bIsLiveing
        {
            get { return _bIsLiveing; }
            set { Set("bIsLiveing", ref _bIsLiveing, value); }
        }
        #endregion
    }
}
