/*
 * A window bound to the shared FansBadgeVMEx singleton that lets the user either wear the view
 * model's NewBadgeInfo or open the fans group popup. The constructor sets the view model's
 * wear-button flag, and wearing clears it. Opening the group closes the window the view model
 * tracks and drops its reference.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// GetNewFansBadgeWndEx.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewFansBadgeWndEx : Window
    {
        public GetNewFansBadgeWndEx()
        {
            // DataContext is set before InitializeComponent, so the XAML bindings find the
            // singleton from the start.
            this.DataContext = FansBadgeVMEx.Instance;
            InitializeComponent();
            FansBadgeVMEx.Instance.bWearingNewFansBadgeBtn = true;
        }

        //佩戴新的勋章
        private void OnWearingBadgeClick(object sender, RoutedEventArgs e)
        {
            // Any exception, such as a null NewBadgeInfo, is swallowed, and the steps after the
            // failing one do not run.
            try
            {
                FansBadgeVMEx.Instance.ChangeFansBadgeToWear(FansBadgeVMEx.Instance.NewBadgeInfo);
                FansBadgeVMEx.Instance.bWearingNewFansBadgeBtn = false;
                // If the badge id is zero or less, the discount flag and the enter button state
                // stay as they were.
                if (FansBadgeVMEx.Instance.NewBadgeInfo.lBadgeId > 0)
                {
                    FansBadgeVMEx.Instance.bNeedShowDiscountInfo = false;
                    FansBadgeVMEx.Instance.EnterBtnStatus = FansBadgeVMEx.EnterFansStatus.FansBadge;
                }
            }
            catch { }
        }

        private void OnOpenFansGroupClick(object sender, RoutedEventArgs e)
        {
            try
            {
                FansBadgeVMEx.Instance.OpenFansGroupPopup();

                // The view model's window reference is cleared after Close, so later checks see no
                // window.
                if (FansBadgeVMEx.Instance.NewFansBadgeWndEx != null)
                {
                    FansBadgeVMEx.Instance.NewFansBadgeWndEx.Close();
                    FansBadgeVMEx.Instance.NewFansBadgeWndEx = null;
                }
            }
            catch { }
        }
    }
}
