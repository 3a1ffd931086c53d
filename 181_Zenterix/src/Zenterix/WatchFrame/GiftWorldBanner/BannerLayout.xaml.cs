using System.Windows.Controls;

namespace Zenterix.WatchFrame.GiftWorldBanner
{
    /// <summary>
    /// The one view that GiftWorldBannerImpl hands to the containers: the effect, horse-race and top
    /// banner layers, one above the other.
    /// </summary>
    public partial class BannerLayout : UserControl
    {
        public BannerLayout()
        {
            InitializeComponent();
        }
    }
}
