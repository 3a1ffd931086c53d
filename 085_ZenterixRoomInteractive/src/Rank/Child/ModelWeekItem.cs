/*
 * Bindable row of the weekly rank list. WeekVM builds a fixed pool of 50 of these and overwrites
 * their properties from each server response. Most properties raise a change notification when
 * set. iIndex, lUid and sLogo are plain auto-properties and raise none.
 */
using ZENTERIX;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Model;

namespace Zenterix.RoomInteractive.Rank.Child
{
    public class ModelWeekItem : RankListItemBase
    {
        /// <summary>
        /// 1-based position, set once when WeekVM builds its slots; rank updates never change it.
        /// </summary>
        public int iIndex { get; set; }
        /// <summary>
        /// 0 marks an empty slot; WeekView's click handler ignores rows whose value is 0.
        /// </summary>
        public long lUid { get; set; }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set
            {
                _sNickName = value;
                RaisePropertyChanged("sNickName");
            }
        }

        private int _iNobleLevel;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set
            {
                _iNobleLevel = value;
                RaisePropertyChanged("iNobleLevel");
            }
        }

        private int _iUserLevel;
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set
            {
                _iUserLevel = value;
                RaisePropertyChanged("iUserLevel");
            }
        }

        private long _lScore;
        public long lScore
        {
            get { return _lScore; }
            set
            {
                _lScore = value;
                RaisePropertyChanged("lScore");
            }
        }

        private NobleLevelInfo _tNobleLevel;
        public NobleLevelInfo tNobleLevel
        {
            get { return _tNobleLevel; }
            set 
            { 
                _tNobleLevel = value;
                RaisePropertyChanged("tNobleLevel");
            }
        }

        //头像
        public string sLogo { get; set; }

        /// <summary>
        /// Whether this row's score is shown; WeekVM.UpdateWeekRank sets it per row from the
        /// response's showScoreMode.
        /// </summary>
        private bool _bRankVisibility;

        public bool bRankVisibility
        {
            get { return _bRankVisibility; }
            set { Set(() => bRankVisibility, ref _bRankVisibility, value); }
        }


        /// <summary>
        /// Holds the "_13" variant of the row's decoration pattern URL, or "" when the item has no
        /// matching decoration.
        /// </summary>
        public string sPatternUrl
        {
            get { return _sPatternUrl; }
            set { Set(() => sPatternUrl, ref _sPatternUrl, value); }
        }

        private string _sPatternUrl;
    }
}
