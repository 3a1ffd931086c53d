using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Zenterix.HomePageEx2.Model;

namespace Zenterix.HomePageEx2.View.Banner
{
    /// <summary>
    /// The game page's banner: shows the banner images the view model hands it.
    /// </summary>
    public partial class GamePageBanner : UserControl
    {
        public GamePageBanner()
        {
            InitializeComponent();
        }

        public void AddBannerItemData(ObservableCollection<GameBannerItem> itemList)
        {
            ThreeImageCarouselControl.AddImageList(itemList.Select(t => t.Item.sImage).ToList());
        }
    }
}
