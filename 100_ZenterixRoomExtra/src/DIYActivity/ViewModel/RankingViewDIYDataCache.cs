/*
 * Keeps a bindable list of ActivityDIYData and an integer counter. Swapping either through its
 * setter goes through Set, while list edits raise the collection's own change events.
 */
using System.Collections.ObjectModel;
using BelvaTra.UILibrary.Helper;

namespace Zenterix.RoomExtra.DIYActivity.ViewModel
{
    public class RankingViewDIYDataCache : ViewModelBase
    {
        private ObservableCollection<ActivityDIYData> _vActivityDIYList = new ObservableCollection<ActivityDIYData>();
        private int _tickCount = 0;

        public ObservableCollection<ActivityDIYData> vActivityDIYList { get => _vActivityDIYList; set => Set("vActivityDIYList", ref _vActivityDIYList, value); }

        public int tickCount { get => _tickCount; set => Set("tickCount", ref _tickCount, value); }
    }
}
