using BelvaTra.UI;

namespace Zenterix.WatchPageEx.ViewModel
{
    /// <summary>
    /// One entry of the replay speed menu; iSpeedValue is the rate times 100.
    /// </summary>
    public class PlaySpeedItem : ViewModelBase
    {
        public string SpeedName { get; set; } = "";

        public int iSpeedValue { get; set; }

        private bool _bItemChecked;
        public bool bItemChecked
        {
            get { return _bItemChecked; }
            set { Set("bItemChecked", ref _bItemChecked, value); }
        }
    }
}
