/*
 * Frames a web view and can add a drag strip and a close button. The frame's size is the web
 * view's size plus the configured offset on every side. The drag strip is hidden unless both of
 * its dimensions are positive. When shown, it is placed relative to the web view's corner and
 * coloured from a hex string in the config. The close button does not close anything itself. It
 * raises CloseEvent for the owner to act on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SynoTec.MiniProgram.UI;

namespace SynoTec.MiniProgram.Layout
{
    public partial class H5PopupFloatFrame : UserControl
    {
        // 申请关闭事件
        public event EventHandler CloseEvent;

        private H5PopupFloatWinConfig frameConfig;

        public H5PopupFloatFrame(H5PopupFloatWinConfig cfg)
        {
            try
            {
                frameConfig = cfg;
                InitializeComponent();
                // For example, a 400x300 web view with the default offset of 20 gives a 440-wide,
                // 340-high frame.
                int totalHeight = cfg.iWebViewWndHeight + cfg.iFrameOffset * 2;
                int totalWidth = cfg.iWebViewWndWidth + cfg.iFrameOffset * 2;
                Height = totalHeight;
                Width = totalWidth;
                // 隐藏拖动区域  小于等于0时默认隐藏
                if (cfg.iDragAreaHeight <= 0 || cfg.iDragAreaWidth <= 0)
                {
                    gdDrag.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // Adding iFrameOffset makes the drag coordinates relative to the web view, so
                    // a left of 10 with offset 20 sits 30 pixels from the frame edge.
                    gdDrag.Margin = new Thickness(cfg.iDragAreaLeft + cfg.iFrameOffset, cfg.iDragAreaTop + cfg.iFrameOffset, 0, 0);
                    gdDrag.Height = cfg.iDragAreaHeight;
                    gdDrag.Width = cfg.iDragAreaWidth;
                    // 处理拖动区域的背景色
                    HandleDragAreaBgColor(cfg.sDragAreaBg);
                }
            }
            catch
            {
                return;
            }
        }

        // 关闭当前窗口
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sent with null event args, and any exception from a handler is swallowed.
                CloseEvent?.Invoke(this, null);
            }
            catch
            {
            }
        }

        // #FF0000FF
        private void HandleDragAreaBgColor(string sColor)
        {
            try
            {
                // Text before '#' is ignored. The digits after it are read as RRGGBBAA, with alpha
                // last. For example, "#FF000080" gives r=FF, g=00, b=00 and alpha 0x80, a
                // half-transparent red.
                int iIndex = sColor.IndexOf('#');
                if (iIndex < 0 || iIndex == sColor.Length - 1)
                    return;
                string ssColor = sColor.Substring(iIndex + 1);
                // With fewer than eight digits, the background is left unchanged. Characters past
                // the eighth are ignored.
                if (ssColor.Length < 8)
                    return;
                int iValue = GetHexStringValue(ssColor.Substring(0, 6));
                if (iValue < 0)
                    return;
                var srcData = BitConverter.GetBytes(iValue);
                // On a little-endian host, GetBytes puts the lowest byte first, so index 2 holds
                // the red pair.
                byte r = srcData[2];
                byte g = srcData[1];
                byte b = srcData[0];
                iValue = GetHexStringValue(ssColor.Substring(6, 2));
                if (iValue < 0)
                    return;
                SolidColorBrush color = new SolidColorBrush(System.Windows.Media.Color.FromArgb(BitConverter.GetBytes(iValue)[0], r, g, b));
                gdDrag.Background = color;
            }
            catch
            {
                return;
            }
        }

        private int GetHexStringValue(string sValue)
        {
            try
            {
                // Any parse failure yields -1, which callers treat as invalid. A six-digit value
                // tops out at 0xFFFFFF, so a real result is never negative.
                return int.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
            }
            catch
            {
            }
            return -1;
        }
    }
}
