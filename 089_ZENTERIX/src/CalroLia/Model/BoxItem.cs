using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace CalroLia.Model
{
    /// <summary>
    /// One box of the room's timing-box list (LiveBoxInfo). Status follows ELiveBoxStatus: 0 timing,
    /// 1 finished (claimable), 2 received, 3 failed.
    /// </summary>
    public class BoxItem : ViewModelBase
    {
        private int _status;
        private int _timeWait;
        private string _buttonText = "";

        public int TaskId { get; set; }

        /// <summary>
        /// The box's business type (iBizType): 0 normal, 102 ad video, 105 hourly points.
        /// </summary>
        public int BoxType { get; set; }

        /// <summary>
        /// The ad task an ad-video box (102) asks getADTask for.
        /// </summary>
        public string AdTaskId { get; set; } = "";

        public int ResourceType { get; set; }

        public string Title { get; set; } = "";

        public string IconUrl { get; set; } = "";

        public Dictionary<string, string> MpExtend { get; set; } = new Dictionary<string, string>();

        public ObservableCollection<BoxAward> Awards { get; set; } = new ObservableCollection<BoxAward>();

        public int Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        /// <summary>
        /// Seconds left until a timing box can be finished.
        /// </summary>
        public int TimeWait
        {
            get => _timeWait;
            set => SetProperty(ref _timeWait, value);
        }

        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }
    }

    /// <summary>
    /// One award of a box (LiveBoxAward), as the award notice shows it.
    /// </summary>
    public class BoxAward
    {
        public int Type { get; set; }
        public int Count { get; set; }
        public string Name { get; set; } = "";
        public string IconUrl { get; set; } = "";
    }
}
