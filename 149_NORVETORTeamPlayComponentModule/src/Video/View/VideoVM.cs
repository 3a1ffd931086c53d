using System;
using BelvaTra.UI;

namespace NORVETOR.TeamPlayComponent.Module.Video.View
{
    /// <summary>
    /// Shared DataContext of the three video views; each view's flag shows its "cannot play" tip.
    /// </summary>
    public class VideoVM : ViewModelBase
    {
        static readonly Lazy<VideoVM> _instance = new Lazy<VideoVM>(() => new VideoVM());
        public static VideoVM Instance => _instance.Value;

        private bool _bShowDisableTips1;
        public bool bShowDisableTips1
        {
            get { return _bShowDisableTips1; }
            set { Set("bShowDisableTips1", ref _bShowDisableTips1, value); }
        }

        private bool _bShowDisableTips2;
        public bool bShowDisableTips2
        {
            get { return _bShowDisableTips2; }
            set { Set("bShowDisableTips2", ref _bShowDisableTips2, value); }
        }

        private bool _bShowDisableTips3;
        public bool bShowDisableTips3
        {
            get { return _bShowDisableTips3; }
            set { Set("bShowDisableTips3", ref _bShowDisableTips3, value); }
        }
    }
}
