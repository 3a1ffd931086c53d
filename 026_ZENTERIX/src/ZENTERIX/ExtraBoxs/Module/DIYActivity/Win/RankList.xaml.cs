/*
 * Shows a ranking list and turns a click on a row's text or image into a call to the owner's jump
 * callback with that row's ids. The owner binds the data through InitDataContext, and each handler
 * reads the clicked element's own row data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI;
using Zenterix.ExtraBoxs.Module.DIYActivity.ViewModel;

namespace Zenterix.ExtraBoxs.Module.DIYActivity.Win
{
    /// <summary>
    /// RankList.xaml 的交互逻辑
    /// </summary>
    public partial class RankList : UserControl
    {

        /// <summary>
        /// Assigned by the owner, and receives lTid, lSid and lUid in that order. While it is null,
        /// clicks do nothing.
        /// </summary>
        public Action<Int64, Int64, Int64> actJumpChannel;

        public RankList()
        {
            InitializeComponent();
        }

        public void InitDataContext( RankingViewDataSingle rankViewData)
        {
            this.DataContext = rankViewData;
        }
        #region RankList list item event
        public void RankingViewListItemTextBlock_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RankingViewData data = ((TextBlock)sender).DataContext as RankingViewData;
                // A row whose lTid is 0 has no channel to jump to, so the click is ignored. An
                // exception, such as one from a sender of another type, is caught and dropped.
                if (data.lTid != 0)
                {
                    if (actJumpChannel != null)
                    {
                        actJumpChannel(data.lTid, data.lSid, data.lUid);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        public void RankingViewListItemImage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RankingViewData data = ((Image)sender).DataContext as RankingViewData;
                // Same rule as the text handler. Only the cast of the sender differs.
                if (data.lTid != 0)
                {
                    if (actJumpChannel != null)
                    {
                        actJumpChannel(data.lTid, data.lSid, data.lUid);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

    }
}
