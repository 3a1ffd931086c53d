using System.Windows;
using GalaSoft.MvvmLight;
using Zenterix.MessageBus.CmdWatchView;

namespace Zenterix.WatchFrame.InformationView.ViewModel
{
    /// <summary>
    /// One room of the category popup; the selected one (the room being watched) is drawn larger.
    /// </summary>
    public class RecommendVideoItem : ViewModelBase
    {
        public RecommendVideoInfo item { get; set; }

        private bool _bIsSelected;
        public bool bIsSelected
        {
            get { return _bIsSelected; }
            set { base.Set(() => this.bIsSelected, ref _bIsSelected, value); }
        }

        private Thickness _ItemMargin;
        public Thickness ItemMargin
        {
            get { return _ItemMargin; }
            set { base.Set(() => this.ItemMargin, ref _ItemMargin, value); }
        }

        private int _ItemWidth;
        public int ItemWidth
        {
            get { return _ItemWidth; }
            set { base.Set(() => this.ItemWidth, ref _ItemWidth, value); }
        }

        private int _ItemHeight;
        public int ItemHeight
        {
            get { return _ItemHeight; }
            set { base.Set(() => this.ItemHeight, ref _ItemHeight, value); }
        }

        private int _ItemImageHeight;
        public int ItemImageHeight
        {
            get { return _ItemImageHeight; }
            set { base.Set(() => this.ItemImageHeight, ref _ItemImageHeight, value); }
        }
    }
}
