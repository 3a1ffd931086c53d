using System.Windows.Data;
using Zenterix.GameCenter.View.GameBanner.ViewModel;
using Zenterix.GameCenter.View.GameCard.ViewModel;

namespace Zenterix.GameCenter.GamePage.GameView.Page
{
    /// <summary>
    /// The game hall's home: banners, hot games and ranks.
    /// </summary>
    public partial class RecommendPage
    {
        public RecommendPage()
        {
            InitializeComponent();
            HotGames.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty,
                new Binding(nameof(GameCardVm.HotGameList)) { Source = GameCardVm.Instance });
        }

        public void ResetGameHomePageScrollToHome()
        {
            HomeScroll.ScrollToHome();
        }

        /// <summary>
        /// The banners at the top are the page's ads: they are asked again.
        /// </summary>
        public void ReqFaceAdvertiseData()
        {
            GameBannerVm.Instance.GetPcMainPageBannerList();
        }
    }
}
