/*
 * Shows a small tip window holding a text, an optional install button and an optional close
 * button, placed just below the element in ctrlTarget. UpdateUI sets the content and computes the
 * width that ShowAndUpdatePosition uses to centre the window under that element, so UpdateUI
 * should run first. Clicks on both buttons are forwarded to the TitleBarEntryViewModel singleton.
 */
using BelvaTra;
using BelvaTra.MsgBox;
using BelvaTra.Tools;
using BelvaTra.UI.Wnd;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace Zenterix.GameService.TitleBarEntry.Controls
{
    /// <summary>
    /// DownloadTipsPopup.xaml 的交互逻辑
    /// </summary>
    public partial class DownloadTipsPopup : Window
    {
        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Element the popup is anchored to, and also the visual whose DPI is used when measuring
        /// the text. If it is null, ShowAndUpdatePosition shows the window without moving it.
        /// </summary>
        public UIElement ctrlTarget = null;
        private readonly Typeface _typeface = new Typeface(new FontFamily("微软雅黑"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
        /// <summary>
        /// Estimated window width in device-independent units. UpdateUI sets it, and it is used
        /// only for horizontal centring.
        /// </summary>
        private int iWndWidth = 0;
        public DownloadTipsPopup()
        {
            InitializeComponent();
        }
        public void UpdateUI(string sText, bool bShowInstallBtn, bool bShowCloseBtn)
        {
            try
            {
                tbText.Text = sText;

                if (null != InstallBtn)
                {
                    InstallBtn.Visibility = bShowInstallBtn ? Visibility.Visible : Visibility.Collapsed;
                }

                if (bShowCloseBtn)
                {
                    bShowCloseBtn = bShowInstallBtn && bShowInstallBtn;
                }
                if (null != CloseBtn)
                {
                    CloseBtn.Visibility = bShowCloseBtn ? Visibility.Visible : Visibility.Collapsed;
                }
                // The width is the measured text plus 24 and 14 of fixed padding, plus 66 for the
                // install button and 28 for the close button when they are shown. Example: text
                // measuring 120 with both buttons gives 120 + 24 + 14 + 66 + 28 = 252.
                int width = 0;
                width += GetTextShowWidth(sText);
                width += 24;
                width += 14;

                if (bShowInstallBtn)
                {
                    width += 66;
                }

                if (bShowCloseBtn)
                {
                    width += 28;
                }

                iWndWidth = width;
            }
            catch { }
        }

        public void ShowAndUpdatePosition()
        {
            try
            {
                if (!IsVisible)
                {
                    // With ShowActivated false, the tip does not take focus when first shown. The
                    // window has to be shown before its handle is read below, because the handle
                    // does not exist until then.
                    ShowActivated = false;
                    this.Show();
                }
                if (null != ctrlTarget)
                {
                    IntPtr wndHandle = new WindowInteropHelper(this).Handle;
                    Point point = ctrlTarget.PointToScreen(new Point(0, 0));
                    double dDpi = DPIHelper.GetDpiFromVisual(FXService.Instance.GetMainWnd());
                    // The main window's DPI scale converts device-independent sizes into the
                    // screen pixels used by PointToScreen and SetWindowPos. Example: iWndWidth 252
                    // at scale 1.5 moves the window (252 - 24) × 1.5 × 0.5 = 171 pixels left of
                    // the target's left edge and places it 42 pixels below the target's top.
                    double dWndNewX = point.X - (iWndWidth - 24) * dDpi * 0.5;
                    double dWndNewY = point.Y + 28 * dDpi;

                    // SWP_NOSIZE keeps the current size and SWP_NOACTIVATE leaves activation
                    // unchanged, so only the position moves.
                    WinApi.SetWindowPos(wndHandle, IntPtr.Zero, (int)dWndNewX, (int)dWndNewY, 0, 0, SWP_NOSIZE | SWP_NOACTIVATE);
                }
            }
            catch { }
        }

        private void InstallBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.TitleBarEntryViewModel.Instance.OnTipsPopupInstallBtnClick();
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            ViewModels.TitleBarEntryViewModel.Instance.OnTipsPopupCloseBtnClick();
        }

        private int GetTextShowWidth(string sContent)
        {
            int iWidth = 50;
            try
            {
                // The text is measured with the popup's typeface at size 14 and the target's
                // pixels-per-dip. The result is truncated and 2 is added. Any exception leaves the
                // default width of 50.
                var formattedText = new FormattedText(sContent, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, _typeface, 14, Brushes.White, VisualTreeHelper.GetDpi(ctrlTarget).PixelsPerDip);
                iWidth = (int)(formattedText.Width) + 2;
            }
            catch { }

            return iWidth;
        }
    }
}
