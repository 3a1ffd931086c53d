/*
 * Hosts the player in one shared window whose behaviour follows WatchVM.iWndMode, and keeps the
 * shared ToolWindow attached to it. On becoming visible it takes ownership of the tool window and
 * sets resizing, topmost and taskbar presence from the mode. On hiding it hands the tool window
 * back to its entry window. Closing, and Escape in mode 2, switch the mode back to 0 instead.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Zenterix.WatchPage.ViewModel;
using Zenterix.WatchPage.Module.Player;
using Zenterix.WatchPage.Module.Tool;

namespace Zenterix.WatchPage
{
    public partial class FullWindow : Window
    {
        public static FullWindow Instance { get => lazyInstance.Value; }
        /// <summary>
        /// Created on first access to Instance, so every caller shares one window.
        /// </summary>
        private static Lazy<FullWindow> lazyInstance = new Lazy<FullWindow>(() =>
        {
            FullWindow thisInstance = new FullWindow();
            return thisInstance;
        });

        public FullWindow()
        {
            InitializeComponent();
            IsVisibleChanged += FullWindow_IsVisibleChanged;
        }
         
        private void FullWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue carries the new IsVisible value, so its text parses to true when the
                // window is shown.
                if (bool.Parse(e.NewValue.ToString() ?? string.Empty))
                {
                    ToolWindow.Instance.ResizeMode = (WatchVM.Instance.iWndMode == 1) ? ResizeMode.CanResize : ResizeMode.NoResize;
                    // The owner is set before positioning so the tool window is placed relative to
                    // this window.
                    ToolWindow.Instance.Owner = this;
                    ToolWindow.Instance.PositionToolWnd();
                    // Topmost needs both mode 1 and the mini-window topmost option, so it is off
                    // in every other mode.
                    Instance.Topmost = (WatchVM.Instance.iWndMode == 1) && ToolVM.Instance.bMiniWndTopMost;
                    Instance.ShowInTaskbar = (WatchVM.Instance.iWndMode == 1);
                }
                else
                {
                    Instance.Topmost = false;
                    ToolWindow.Instance.ResizeMode = ResizeMode.NoResize;
                    // Without an entry window, this window stays the owner.
                    if (ToolWindow.Instance.wndEntry != null)
                    {
                        ToolWindow.Instance.Owner = ToolWindow.Instance.wndEntry;
                    }
                }
            }
            catch { }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                PlayerVM.Instance.DoOnMiniModelChange();
                WatchVM.Instance.iWndMode = 0;
                WatchVM.Instance.OnNoticceMiniToLiveRoom();
                // Cancelling keeps the window object alive; a closed WPF window can't be shown
                // again through the shared Instance.
                e.Cancel = true;
            }
            catch { }
        }

        private void FullWindow_OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Escape)
                {
                    if (WatchVM.Instance.iWndMode == 2)
                    {
                        WatchVM.Instance.iWndMode = 0;
                        WatchVM.Instance.OnNoticceMiniToLiveRoom();
                    }
                }
                else if (e.Key == Key.Enter)
                {
                    if (WatchVM.Instance.iWndMode == 2)
                    {
                        // Both bars are made visible so the input box that gets focus below can be
                        // seen.
                        if (!ToolVM.Instance.bTopBarVisible)
                        {
                            ToolVM.Instance.bTopBarVisible = true;
                        }
                        if (!ToolVM.Instance.bBottomBarVisible)
                        {
                            ToolVM.Instance.bBottomBarVisible = true;
                        }
                        ToolWindow.Instance.toolUserCtrl.tbInput.Focus();
                    }
                }
            }
            catch { }
        }

    }
}
