/*
 * Overlay for an ad media card: SetCardInfo stores the card's ad model, the mouse handlers turn
 * its QR-code flag on and off, and close and jump clicks are passed on to the adorned card held in
 * advCard. Callers must set advCard and call SetCardInfo before those events arrive, and the hover
 * handlers do nothing while the model is still null. Handler failures are logged as illegal-data
 * errors under the ad's type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.ViewModel;
using PriviZa;

namespace Zenterix.HomePageEx2.UI
{
    /// <summary>
    /// AdvMediaCardAdorner.xaml 的交互逻辑
    /// </summary>
    public partial class AdvMediaCardAdorner : UserControl
    {
        /// <summary>
        /// Ad model taken from the card info; stays null until SetCardInfo receives non-null data.
        /// </summary>
        private AdvCardModel vm;

        private CardInfo info;

        /// <summary>
        /// Card this overlay covers, assigned from outside; cleared on unload and after a close.
        /// </summary>
        public AdvMediaCard advCard;

        public AdvMediaCardAdorner()
        {
            InitializeComponent();
            Unloaded += AdvMediaCardAdorner_Unloaded;   //防止内存泄漏
        }

        private void AdvMediaCardAdorner_Unloaded(object sender, RoutedEventArgs e)
        {
            advCard = null;
        }

        /// <summary>
        /// A null argument clears info but keeps the previous vm.
        /// </summary>
        public void SetCardInfo(CardInfo data)
        {
            try
            {
                info = data;
                if (info != null)
                {
                    vm = data.tAdvInfo;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString(), (int)kEmReportErrorCode.emIllegalDataError);
            }
        }

        /// <summary>
        /// Order matters: the card handles its own close first, then the home page removes the
        /// overlay, then the reference is dropped.
        /// </summary>
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                advCard.Close_MouseLeftButtonDown(sender, e);
                HomePageVM.Instance.ClearBaseAdorner();
                advCard = null;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString(), (int)kEmReportErrorCode.emIllegalDataError);
            }
        }

        /// <summary>
        /// Forwards straight to the card with no try/catch, so any exception it raises reaches the
        /// caller.
        /// </summary>
        public void JumpToUrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            advCard.JumpToUrl_MouseLeftButtonDown(sender, e);
        }

        /// <summary>
        /// Hides the QR code while the pointer is over the close button; marking the event handled
        /// stops it bubbling further.
        /// </summary>
        private void Close_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                    return;
                vm.bShowQRCode = false;
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString(), (int)kEmReportErrorCode.emIllegalDataError);
            }
        }

        private void Border_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                e.Handled = true;
                if (vm == null)
                    return;
                // Only the two QR local types show the code on hover; other types leave the flag
                // unchanged.
                if (vm.iLocalType == MediaAdvLocalType.QR_Scan || vm.iLocalType == MediaAdvLocalType.QR_ClickScan)
                {
                    vm.bShowQRCode = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString(), (int)kEmReportErrorCode.emIllegalDataError);
            }
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            e.Handled = true;
            if (vm == null)
                return;
            vm.bShowQRCode = false;
        }

        private void JumpToUrl_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Returns before marking the event handled, so a skipped click still bubbles to
                // parent handlers.
                if (vm.iLocalType == MediaAdvLocalType.QR_Scan || string.IsNullOrEmpty(vm.sLandingUrl))
                {//二维码按钮用于显示二维码
                    return;
                }
                e.Handled = true;
                if (string.IsNullOrEmpty(vm.sLandingUrl))
                    return;
                vm.AdvertiseLanding();
                vm.UpadatePlayProgress();  //广告上报ams数据并清空
                vm.sPlayAmsJson = "";

                // AdStyle joins the prefix with the card index, so index 2 gives "feedcard2"; the
                // click area is the card's action text.
                vm.ReportTrack(ETrackType.Click, true, new PriviZa.Report.NewHsReportInfo { AdStyle = "feedcard" + vm.iCardIndex, AdClickArea = vm.sActionTxt, CloseType ="" }, true);
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(vm.advertiseType.ToString(), ex.ToString(), (int)kEmReportErrorCode.emIllegalDataError);
            }
        }
    }
}
