/*
 * One selectable playback speed entry, with a display name and a checked flag whose setters go
 * through the base class Set helper.
 */
using BelvaTra.UI;

namespace Zenterix.VideoPage.Model
{
    /// <summary>
    /// 播放速度item
    /// </summary>
    public class VodSpeedItem : ViewModelBase
    {
        /// <summary>
        /// 速度名称eg: 2倍速
        /// </summary>
        public string SpeedName
        {
            get { return _SpeedName; }
            set
            {
                Set(nameof(SpeedName), ref _SpeedName, value);
            }
        }
        private string _SpeedName;

        /// <summary>
        /// Plain public field defaulting to 100; unlike the two properties, writing it makes no Set
        /// call.
        /// </summary>
        public int iSpeedValue = 100;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool bItemChecked
        {
            get { return _bItemChecked; }
            set
            {
                Set(nameof(bItemChecked), ref _bItemChecked, value);
            }
        }
        private bool _bItemChecked;
    }
}
