/*
 * Groups one ActivityDIYData record, the anchor's own RankingViewData entry and a bindable list of
 * ranking entries into one view model. All three start as new empty objects, so none of them is
 * null until a setter assigns null.
 */
using BelvaTra.UILibrary.Helper;
using System.Collections.ObjectModel;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class RankingViewDataSingle : ViewModelBase
    {
        private ActivityDIYData _activityDIYData = new ActivityDIYData();

        private RankingViewData _anchorRankInfo = new RankingViewData();

        private ObservableCollection<RankingViewData> _vAnchorRankList = new ObservableCollection<RankingViewData>();

        public ActivityDIYData activityDIYData
        {
            get => _activityDIYData;
            set => Set<ActivityDIYData>("activityDIYData", ref _activityDIYData, value);
        }

        public RankingViewData anchorRankInfo
        {
            get => _anchorRankInfo;
            set => Set<RankingViewData>("anchorRankInfo", ref _anchorRankInfo, value);
        }

        /// <summary>
        /// Assigning through this setter swaps the whole collection, whereas adding or removing
        /// items raises the collection's own change notifications.
        /// </summary>
        public ObservableCollection<RankingViewData> vAnchorRankList
        {
            get => _vAnchorRankList;
            set => Set("vAnchorRankList", ref _vAnchorRankList, value);
        }
    }
}
