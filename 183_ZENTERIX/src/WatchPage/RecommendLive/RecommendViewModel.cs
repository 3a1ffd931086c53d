using BelvaTra.UI;

namespace Zenterix.WatchPage.RecommendLive
{
    /// <summary>
    /// The related-live panel's state; the player hides the panel when it starts a match video.
    /// </summary>
    public class RecommendViewModel : ViewModelBase
    {
        public static RecommendViewModel Instance { get; } = new RecommendViewModel();

        private bool _bShowRecommend;
        public bool bShowRecommend
        {
            get => _bShowRecommend;
            set => Set(() => bShowRecommend, ref _bShowRecommend, value);
        }
    }
}
