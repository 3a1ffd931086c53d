/*
 * Bindable model for the short-drama strip, holding its size, title, subtitle and card collection,
 * each with change notification. The view model builds a fresh instance on each refresh and
 * removes closed cards from CardList directly, so the bound list updates in place.
 */
using System.Collections.ObjectModel;
using BelvaTra.UI;

namespace Zenterix.OrderModule.ShortPlay.Model
{
    public class CardView : ViewModelBase
    {
        /// <summary>
        /// 短剧广告卡片宽
        /// </summary>
        public double CardWidth
        {
            get => _cardWidth;
            set => SetProperty(ref _cardWidth, value);
        }

        /// <summary>
        /// 短剧广告卡片高
        /// </summary>
        public double CardHeight
        {
            get => _cardHeight;
            set => SetProperty(ref _cardHeight, value);
        }

        /// <summary>
        /// 短剧广告栏标题
        /// </summary>
        public string Title
        {
            get => _title;
            set => Set(()=>Title, ref _title, value);
        }

        /// <summary>
        /// 短剧广告栏副标题
        /// </summary>
        public string SubTitle
        {
            get => _subTitle;
            set => Set(()=>SubTitle, ref _subTitle, value);
        }

        /// <summary>
        /// 存储短剧广告卡片集合
        /// </summary>
        public ObservableCollection<CardItem> CardList
        {
            get => _cardList;
            set => SetProperty(ref _cardList, value);
        }

        /// <summary>
        /// The 208 by 332 card size and the default title stay until something sets them; of these,
        /// only Title is set by the view model on refresh.
        /// </summary>
        private double _cardWidth = 208;
        private double _cardHeight = 332;
        private string _title = "短剧广场";
        private string _subTitle = "";
        /// <summary>
        /// 页面显示的数据
        /// </summary>
        private ObservableCollection<CardItem> _cardList = new ObservableCollection<CardItem>();
    }
}
