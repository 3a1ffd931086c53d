/*
 * Code-behind for a new-badge popup bound to the shared FansBadgeVMEx instance. The constructor
 * turns on ShowWearingNewFansBadgeBtn. Each handler acts only through that view model, either
 * wearing its NewBadgeInfo or closing the popup by clearing ShowNewFansBadgeWnd.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ChatView.Module.FansBadgeEx.UI
{
    /// <summary>
    /// GetNewFansBadgeEx.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewFansBadgeEx : UserControl
    {
        public GetNewFansBadgeEx()
        {
            InitializeComponent();
            DataContext = ViewModel.FansBadgeVMEx.Instance;
            ViewModel.FansBadgeVMEx.Instance.ShowWearingNewFansBadgeBtn = true;
        }
        private void OnWearingBadgeClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewModel.FansBadgeVMEx.Instance.ChangeFansBadgeToWear(ViewModel.FansBadgeVMEx.Instance.NewBadgeInfo);
                ViewModel.FansBadgeVMEx.Instance.ShowWearingNewFansBadgeBtn = false;
                // Only a badge with a positive id also turns off the discount info and sets the
                // entry button status to FansBadge. With id 0, the wear request and the hidden
                // button still apply.
                if (ViewModel.FansBadgeVMEx.Instance.NewBadgeInfo.lBadgeId > 0)
                {
                    ViewModel.FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                    ViewModel.FansBadgeVMEx.Instance.EnterBtnStatus = ViewModel.FansBadgeVMEx.EnterFansStatus.FansBadge;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void OnOpenFansGroupClick(object sender, RoutedEventArgs e)
        {
            // Opens the fans group popup before clearing ShowNewFansBadgeWnd, so both happen in
            // one click.
            ViewModel.FansBadgeVMEx.Instance.OpenFansGroupPopup();
            ViewModel.FansBadgeVMEx.Instance.ShowNewFansBadgeWnd = false;
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModel.FansBadgeVMEx.Instance.ShowNewFansBadgeWnd = false;
        }
    }
}
