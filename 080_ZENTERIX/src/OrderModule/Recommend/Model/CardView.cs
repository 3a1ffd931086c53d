/*
 * Groups a titled section of recommendation cards with their display size.
 * GetMasterRecommendCardViewData creates one, keeps the default title and subtitle unless the
 * response supplies non-blank ones, and replaces CardList wholesale.
 */
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.OrderModule.Recommend.Model
{
    public class CardView : ViewModelBase
    {
        private double _cardWidth = 208;                            // 卡片宽度
        private double _cardHeight = 332;                           // 卡片高度
        private string _title = "滴滴上分";
        private string _subTitle = "达人带玩，秒上号";
        /// <summary>
        /// Starts as an empty collection, so a view left with defaults still binds to a non-null
        /// list.
        /// </summary>
        private ObservableCollection<CardItem> _cardList = new ObservableCollection<CardItem>();
        
        public double CardWidth
        {
            get => _cardWidth;
            set => SetProperty(ref _cardWidth, value);
        }
        public double CardHeight
        {
            get => _cardHeight;
            set => SetProperty(ref _cardHeight, value);
        }
        public string Title
        {
            get => _title;
            set => Set(ref _title, value);
        }
        public string SubTitle
        {
            get => _subTitle;
            set => Set(ref _subTitle, value);
        }

        public ObservableCollection<CardItem> CardList
        {
            get => _cardList;
            set => SetProperty(ref _cardList, value);
        }
    }
}
