/*
 * A bindable ranked entry for the game rank list. Its properties pass their names to
 * ViewModelBase.Set, and lTid and lSid are plain fields. WeekstarGameRank reads iRank, lTid, lPid
 * and sNick to choose the cursor and tooltip and to decide whether a click opens a live room.
 */
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel.WeekStar
{
    class WeekStarUser : ViewModelBase
    {
        #region load data(about room and anchor)
        /// <summary>
        /// Plain fields do not notify and cannot be binding targets. WeekstarGameRank treats a
        /// nonzero lTid as live when the rank is up to 3.
        /// </summary>
        public long lTid = 0;
        public long lSid = 0;
        #endregion

        #region bind data(about user)
        private int _iRank = 0;
        /// <summary>
        /// Values up to 3, including the default 0, get the clickable, hand-cursor treatment in
        /// WeekstarGameRank.
        /// </summary>
        public int iRank
        {
            get { return _iRank; }
            set
            {
                Set("iRank", ref _iRank, value);
            }
        }

        private long _lPid = 0;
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

        /// <summary>
        /// The default is a single space. For ranks above 3, this value becomes the item's tooltip.
        /// </summary>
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
