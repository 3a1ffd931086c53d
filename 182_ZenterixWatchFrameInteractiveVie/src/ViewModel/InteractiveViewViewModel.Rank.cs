using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    // The members the rank and schedule views use.
    public partial class InteractiveViewViewModel : ViewModelBase
    {
        public enum ScheduleItemType
        {
            kVs,
            kMultiTeam
        }

        /// <summary>
        /// One row of the competition schedule; its kind picks the row's template.
        /// </summary>
        public class ScheduleInfo
        {
            public ScheduleItemType eItemType { get; set; }
        }

        private ScrollBarVisibility _hourRankBarVisible = ScrollBarVisibility.Hidden;
        public ScrollBarVisibility HourRankBarVisible
        {
            get { return _hourRankBarVisible; }
            set { Set("HourRankBarVisible", ref _hourRankBarVisible, value); }
        }

        private ScrollBarVisibility _heartBeatRankBarVisible = ScrollBarVisibility.Hidden;
        public ScrollBarVisibility HeartBeatRankBarVisible
        {
            get { return _heartBeatRankBarVisible; }
            set { Set("HeartBeatRankBarVisible", ref _heartBeatRankBarVisible, value); }
        }

        private ScrollBarVisibility _heartPlugRankBarVisible = ScrollBarVisibility.Hidden;
        public ScrollBarVisibility HeartPlugRankBarVisible
        {
            get { return _heartPlugRankBarVisible; }
            set { Set("HeartPlugRankBarVisible", ref _heartPlugRankBarVisible, value); }
        }

        /// <summary>
        /// Enters the presenter's room, as the rank lists' "go to presenter" buttons do.
        /// </summary>
        public void GoToPresenterLiveRoom(long lPid)
        {
            global::MsgBus.CenterInfo.Instance().SwitchRoom(lPid, 0, 0, "");
        }
    }
}
