using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Zenterix.OrderModule.Recommend.Model;
using Zenterix.OrderModule.Recommend.ViewModel;

namespace Zenterix.OrderModule.Recommend
{
    /// <summary>
    /// The row of host cards the home page asks for with "RecommendCardView"; its data comes with
    /// SetBusData's "RefreshCardView".
    /// </summary>
    public partial class RecommendCardView : UserControl
    {
        /// <summary>
        /// Hosts already reported as shown; cleared when the view is hidden.
        /// </summary>
        private readonly HashSet<long> _setReportUid = new();

        private CardView _cardViewVm;

        private int _showCardCount = 0;

        public const double DefaultCardWidth = 208;
        public const double DefaultCardHeight = 332;

        public RecommendCardView()
        {
            InitializeComponent();
            RecommendCardVm.Instance.LeaveRecommendBigCardAction += () => RecommendCardVm.Instance.Stop();
        }

        public void Init(CardView vm)
        {
            DataContext = _cardViewVm = vm;
        }

        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (_cardViewVm == null || e.NewSize.Width < DefaultCardWidth)
                {
                    return;
                }

                var showCardCount = Math.Floor(e.NewSize.Width / DefaultCardWidth);
                _cardViewVm.CardWidth = e.NewSize.Width / showCardCount;
                _cardViewVm.CardHeight = (_cardViewVm.CardWidth / DefaultCardWidth) * DefaultCardHeight;
                _showCardCount = (int)showCardCount;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reports the cards in view; dict holds the visible span ("startHeight", "endHeight"), and
        /// a null dict reports without checking it.
        /// </summary>
        public void ImpressionRecommendCard(Dictionary<string, double> dict)
        {
            if (_cardViewVm == null)
            {
                return;
            }

            if (dict != null)
            {
                dict.TryGetValue("startHeight", out var startHeight);
                dict.TryGetValue("endHeight", out var endHeight);
                var titleHeight = TitleStackPanel.ActualHeight;
                var stayHeight = startHeight < titleHeight ? endHeight - (titleHeight - startHeight) : endHeight - startHeight;
                if (stayHeight <= 1)
                {
                    return;
                }
            }

            if (_showCardCount > 0)
            {
                RecommendCardVm.Instance.ImpressionRecommendCard(_cardViewVm.CardList.Take(_showCardCount).ToList(), _setReportUid);
            }
        }

        private void RecommendCardView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool bIsShow && !bIsShow)
            {
                _setReportUid.Clear();
            }
        }
    }
}
