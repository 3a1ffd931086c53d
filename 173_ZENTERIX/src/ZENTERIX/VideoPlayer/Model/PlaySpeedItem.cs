using BelvaTra.UI;

namespace Zenterix.VideoPlayer.Model
{
    /// <summary>
    /// One entry of the vod bar's speed menu (its button's Tag); iSpeedValue is the rate times 100.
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
