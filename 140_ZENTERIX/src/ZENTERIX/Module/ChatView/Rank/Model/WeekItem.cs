/*
 * Holds one row of a weekly rank list as a view model. iIndex and lUid are plain auto-properties.
 * Nickname, noble level, user level, score and the item flag are set through the base class's Set
 * with their name, so keep each name string matching its property when renaming.
 */
using BelvaTra.UI;

namespace Zenterix.Module.ChatView.Rank.Model
{
    public class WeekItem:ViewModelBase
    {
        public int iIndex { get; set; }
        public long lUid { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { this.Set<string>("sNickName", ref _sNickName, value); }
        }

        private int _iNobleLevel;
        public int iNobleLevel
        {
            get { return _iNobleLevel; }
            set { this.Set<int>("iNobleLevel", ref _iNobleLevel, value); }
        }

        private int _iUserLevel;
        public int iUserLevel
        {
            get { return _iUserLevel; }
            set { this.Set<int>("iUserLevel", ref _iUserLevel, value); }
        }

        private long _lScore;
        public long lScore
        {
            get { return _lScore; }
            set { this.Set<long>("lScore", ref _lScore, value); }
        }

        private int _iHasItem;
        public int iHasItem
        {
            get { return _iHasItem; }
            set { this.Set<int>("iHasItem", ref _iHasItem, value); }
        }
    }
}
