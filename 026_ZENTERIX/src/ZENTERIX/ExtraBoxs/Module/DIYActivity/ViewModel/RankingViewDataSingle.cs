using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel
{
    /// <summary>
    /// One DIY activity's ranking as the ranking window shows it: the activity, the anchor's own
    /// entry and the list.
    /// </summary>
    public class RankingViewDataSingle : ViewModelBase
    {
        private ActivityDIYData _activityDIYData = new ActivityDIYData();
        public ActivityDIYData activityDIYData
        {
            get => _activityDIYData;
            set => Set("activityDIYData", ref _activityDIYData, value);
        }

        private RankingViewData _anchorRankInfo = new RankingViewData();
        public RankingViewData anchorRankInfo
        {
            get => _anchorRankInfo;
            set => Set("anchorRankInfo", ref _anchorRankInfo, value);
        }

        private ObservableCollection<RankingViewData> _vAnchorRankList = new ObservableCollection<RankingViewData>();
        public ObservableCollection<RankingViewData> vAnchorRankList
        {
            get => _vAnchorRankList;
            set => Set("vAnchorRankList", ref _vAnchorRankList, value);
        }
    }
}
