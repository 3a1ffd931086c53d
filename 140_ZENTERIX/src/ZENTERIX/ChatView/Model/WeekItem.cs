/*
 * Bindable row for a weekly star ranking, holding a position index, user id, nickname, noble and
 * user levels, contribution score, an item flag and a noble level object.
 */
using BelvaTra.UI;

namespace Zenterix.ChatView.Model
{
    public class WeekItem : ViewModelBase
    {

        /// <summary>
        /// iIndex and lUid are plain auto-properties and, unlike the others, do not go through Set.
        /// </summary>
        public int iIndex { get; set; }


        public long lUid { get; set; }

        public string sNickName
        {
            get { return _sNickName; }
            set => Set<string>(nameof(sNickName), ref _sNickName, value);
        }

        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set => Set<int>(nameof(iNobleLevel), ref _iNobleLevel, value);
        }

        public int iUserLevel
        {
            get { return _iUserLevel; }
            set => Set<int>(nameof(iUserLevel), ref _iUserLevel, value);
        }

        /// <summary>
        /// 周星贡献
        /// </summary>
        public long lScore
        {
            get { return _lScore; }
            set => Set<long>(nameof(lScore), ref _lScore, value);
        }


        public int iHasItem
        {
            get { return _iHasItem; }
            set => Set<int>(nameof(iHasItem), ref _iHasItem, value);
        }


        /// <summary>
        /// The noble level object is kept beside the numeric iNobleLevel, and the two are set
        /// independently.
        /// </summary>
        public ZENTERIX.NobleLevelInfo tNobleLevel
        {
            get { return _tNobleLevel; }
            set => Set<ZENTERIX.NobleLevelInfo>(nameof(tNobleLevel), ref _tNobleLevel, value);
        }


        private string _sNickName = "";
        private int _iNobleLevel = 0;
        private int _iUserLevel = 0;
        private long _lScore = 0;
        private int _iHasItem = 0;
        /// <summary>
        /// This field starts null, and nothing in this class fills it from iNobleLevel.
        /// </summary>
        private ZENTERIX.NobleLevelInfo _tNobleLevel;
    }
}
