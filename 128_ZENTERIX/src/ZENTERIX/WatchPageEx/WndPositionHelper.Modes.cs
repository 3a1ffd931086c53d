using System;
using System.Windows;
using Zenterix.WatchPageEx.Left;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx
{
    partial class WndPositionHelper
    {
        /// <summary>
        /// Follows WatchVM.bFullScreen: in full screen the video window leaves the page and fills
        /// its monitor; back in normal mode it is laid over the page's player area again.
        /// </summary>
        private void SwitchFullScreen()
        {
            try
            {
                if (m_videoWnd == null)
                    return;

                if (WatchVM.Instance.bFullScreen)
                {
                    LeftContainer.Instance?.VideoChildWindow.SetWindow(null, false, false, true);
                    m_videoWnd.WindowState = WindowState.Maximized;
                    m_videoWnd.Activate();
                }
                else
                {
                    m_videoWnd.WindowState = WindowState.Normal;
                    LeftContainer.Instance?.VideoChildWindow.SetWindow(m_videoWnd, m_childMode, false, true);
                    LeftContainer.Instance?.VideoChildWindow.BringWindowToTop();
                }
                RefreshAWatchMode();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void EnterMiniFullScrren()
        {
            try
            {
                WatchVM.Instance.bMiniFullScreen = true;
                if (m_miniWindow != null)
                    m_miniWindow.WindowState = WindowState.Maximized;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void BringMiniWndToTop()
        {
            if (m_miniWindow == null)
                return;

            m_miniWindow.Activate();
            User32.SetForegroundWindow(m_miniWindowHandle);
        }
    }
}
