/*
 * Places MainGrid at the top when the control is shorter than 670 pixels and video is on, and
 * centers it otherwise. The check runs again on every size change, using the view model's
 * bIsVideoMode, and whenever the view model raises HasVideoChangeAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoyouPage.ViewModel;
using BelvaTra.UI;
using ZENTERIX;

namespace Zenterix.JiaoyouPage.Module.AURoom
{
    /// <summary>
    /// AuctionRoom.xaml 的交互逻辑
    /// </summary>
    public partial class AuctionRoom : UserControl
    {
        public AuctionRoom()
        {
            InitializeComponent();
            SizeChanged += AuctionRoom_SizeChanged;
            JiaoyouVM.Instance.HasVideoChangeAction += HasVideoChangeAction;
        }

        private void HasVideoChangeAction(bool bHasVideo)
        {
            // The change is posted to the UI thread because it sets a property on MainGrid.
            Helper.InvokeOnUIAsync(() =>
            {
                UpdateVerticalAlignment(bHasVideo);
            });
        }

        private void AuctionRoom_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateVerticalAlignment(JiaoyouVM.Instance.bIsVideoMode);
        }

        private void UpdateVerticalAlignment(bool bHasVideo)
        {
            try
            {
                // The non-short-circuit & evaluates both operands, with the same result as &&. For
                // example, a height of 600 with video gives Top, and 700 gives Center.
                if (this.ActualHeight < 670 & bHasVideo)
                {
                    this.MainGrid.VerticalAlignment = VerticalAlignment.Top;
                }
                else
                {
                    this.MainGrid.VerticalAlignment = VerticalAlignment.Center;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
