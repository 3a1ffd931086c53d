/*
 * Wraps one RecommendVideoInfo for binding. Only bIsSelected raises PropertyChanged, and only when
 * its value changes; replacing item notifies nothing.
 */
using GalaSoft.MvvmLight;

namespace Zenterix.WatchFrame.ViewModel
{
    /// <summary>
    ///推荐直播item的ViewModel
    /// </summary>
    public class RecommendLiveItem : ViewModelBase
    {
        private bool _bIsSelected = false;        
        public bool bIsSelected
        {
            get
            {
                return _bIsSelected;
            }
            set
            {
                base.Set("bIsSelected", ref _bIsSelected, value);
            }
        }
        public Zenterix.MessageBus.CmdWatchView.RecommendVideoInfo item { get; set; }
    }
}
