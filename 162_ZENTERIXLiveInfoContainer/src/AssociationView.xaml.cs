/*
 * A user control whose DataContext is the AssociationVM singleton. Clicking the association
 * control asks the view model for live info by channel and then shows its popup. Scrolling the
 * live list to its bottom asks the view model to add more recommended videos. A separate button
 * opens an external events page through Process.Start.
 */
namespace Zenterix.LiveInfoContainer
{
    using Zenterix.LiveInfoContainer.ViewModel;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;

    public partial class AssociationView : UserControl
    {
        public AssociationView()
        {
            InitializeComponent();
            this.DataContext = AssociationVM.Instance();
        }

        private void OnClickAssociation(object sender, RoutedEventArgs e)
        {
            try
            {
                // The request is issued before the popup is made visible.
                AssociationVM.Instance().ReqLivingInfoByChannel();
                AssociationVM.Instance().bPopupVisible = true;
            }
            catch
            {
            }
        }

        private void liveList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (!(e.OriginalSource is ScrollViewer scrollView))
                {
                    return;
                }

                // Loads more only at the exact bottom. Requiring a nonzero offset and a nonzero
                // scrollable height skips lists that cannot scroll and the initial position at
                // offset 0.
                if (scrollView.VerticalOffset != 0 && scrollView.ScrollableHeight != 0 &&
                    scrollView.VerticalOffset == scrollView.ScrollableHeight)
                {
                    AssociationVM.Instance().IncreaseRecommendLiveVideoListUI();
                }
            }
            catch (Exception) { }
        }

        private void OnClickDiamondGuildDescription(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://events.streaming.example/guild/3053/pc/index.html");
        }
    }
}
