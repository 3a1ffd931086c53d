/*
 * Code-behind for a user control that binds a popup and a scrollable live list to an
 * InfoViewModel. When the data context becomes an InfoViewModel, the control hands it a callback
 * that closes the popup on the UI thread. Scrolling to the bottom of the list asks the view model
 * for more items, and hiding the list scrolls it back to the top. Each event handler swallows its
 * exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MessageBus;
using Zenterix.WatchFrame.InformationView.ViewModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.InformationView.UI;

namespace Zenterix.WatchFrame.InformationView
{
    public partial class AssociationInfoCtrl : UserControl
    {
        public AssociationInfoCtrl()
        {
            InitializeComponent();
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(AssociationInfoCtrl_DataContextChanged);
        }

        private void AssociationInfoCtrl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Nothing is hooked when the new data context is not an InfoViewModel, which
                // includes null.
                var viewModel = this.DataContext as InfoViewModel;
                if (viewModel == null)
                {
                    return;
                }

                viewModel.ChangeRoomAction = () =>
                    {
                        try
                        {
                            // CheckBeginInvokeOnUI runs the close at once if the caller is already
                            // on the UI thread and otherwise queues it on the dispatcher, because
                            // the popup may only be touched from the UI thread.
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        AssoInfoPopup.IsOpen = false;
                                    }
                                    catch (Exception)
                                    { }
                                });
                        }
                        catch (Exception)
                        { }

                    };
            }
            catch (Exception)
            { }
        }

        private void liveList_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var viewModel = this.DataContext as InfoViewModel;
                if (viewModel == null)
                {
                    return;
                }
                ScrollViewer sc = e.OriginalSource as ScrollViewer;
                if (sc == null)
                {
                    return;
                }
                // Both values must be nonzero, so a list too short to scroll (offset 0, scrollable
                // height 0) does not count as reaching the bottom.
                if (sc.VerticalOffset != 0 && sc.ScrollableHeight != 0 && sc.VerticalOffset == sc.ScrollableHeight)
                {
                    viewModel.IncreaseRecommendLiveVideoListUI();
                }
            }
            catch (Exception)
            { }
        }

        private void AssociateBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The cast happens before the division, so this is integer math. An 80-wide button
                // gives (80-18)/2 = 31 and offset 121, which shifts the popup 121 left.
                int offset = 152 - (int)(AssociateBtn.ActualWidth - 18) / 2;
                AssoInfoPopup.HorizontalOffset = -offset;
                AssoInfoPopup.IsOpen = true;
            }
            catch (Exception)
            {

            }
        }

        private void liveList_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The new value is compared as text, so this runs only when the list becomes
                // hidden. Scrolling to item 0 then makes it reappear at the top.
                if (e.NewValue.ToString() == false.ToString() && liveList.Items.Count > 0)
                {
                    liveList.ScrollIntoView(liveList.Items[0]);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
