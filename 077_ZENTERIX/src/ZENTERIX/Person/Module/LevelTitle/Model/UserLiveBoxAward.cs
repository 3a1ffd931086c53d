/*
 * Holds one live-box award's type, whole-number count and icon URL, each written through the base
 * Set helper, with the URL starting as an empty string.
 */
using BelvaTra.UI;

namespace Zenterix.Person.Module.LevelTitle.Model
{
    public class UserLiveBoxAward : ViewModelBase
    {
        private int _awardType;

        public int AwardType
        {
            get => _awardType;
            set => Set(() => AwardType, ref _awardType, value);
        }

        private long _awardNum;

        public long AwardNum
        {
            get => _awardNum;
            set => Set(() => AwardNum, ref _awardNum, value);
        }

        private string _awardIconUrl = "";

        public string AwardIconUrl
        {
            get => _awardIconUrl;
            set => Set(() => AwardIconUrl, ref _awardIconUrl, value);
        }
    }
}
