/*
 * Hosts the live-room view: it binds to the shared watch view model, registers itself with the
 * living view model, and then reacts to changes in its visibility and size. Showing or hiding the
 * room posts a background update, reports a page-show event when shown, and copies the state into
 * MainWndInRoom. A tool window is created the first time its container becomes visible, then
 * repositioned when that container resizes. The video window is created once, on request, and
 * linked back to this entry.
 */
using Zenterix.WatchPage.LocalUI;
using Zenterix.WatchPage.Module.Player;
using Zenterix.WatchPage.ViewModel;
using BelvaTra.Report;
using VelreNex.SolvoVo;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchPage.Module.LRoom
{
    /// <summary>
    /// LivingEntry.xaml 的交互逻辑
    /// </summary>
    public partial class LivingEntry : UserControl
    {
        public LivingEntry()
        {
            InitializeComponent();

            DataContext = WatchVM.Instance;
            // Gives other code a reference to this instance through the living view model;
            // constructing a second entry would overwrite it.
            LivingVM.Instance.m_LivingEntey = this;
            IsVisibleChanged += LivingEntry_IsVisibleChanged;
        }

        JiaoyouToolWnd m_jyToolWnd = null;
        private VideoWindow _videoWindow;

        private void LivingEntry_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                BelvaTra.MsgBus.MsgService.PostMsg(new UpdateMainBackgroup());

                // NewValue is the boxed IsVisible bool, so its text parses back to true or false.
                bool bVisible = bool.Parse(e.NewValue.ToString() ?? "false");
                if (bVisible)
                {
                    WelriTo.ReportEvent("Show/Audience/LiveRoomPage");
                }
                // Set on both show and hide, so the flag follows whether the room is on screen.
                Zenterix.WatchPage.ViewModel.WatchVM.Instance.MainWndInRoom = bVisible;
            }
            catch
            {
            }
        }

        private void JYViewContainer_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (bool.Parse(e.NewValue.ToString() ?? "false"))
                {
                    // The tool window is created and bound to its container only once; later shows
                    // reuse it, because hiding does not dispose it.
                    if (m_jyToolWnd == null)
                    {
                        m_jyToolWnd = new JiaoyouToolWnd();
                        m_jyToolWnd.SetContainer(jyViewContainer);
                    }

                    m_jyToolWnd.Owner = Window.GetWindow(this);
                    _videoWindow?.HideFromJiaoYou();
                    // Positioning happens before Show, so the window appears at its place over the
                    // container.
                    m_jyToolWnd.PositionToolWnd();
                    m_jyToolWnd.Show();
                }
                else
                {
                    m_jyToolWnd.Owner = null;
                    m_jyToolWnd?.Hide();
                }
            }
            catch (Exception err)
            {
                LogHelper.LogError(err.Message);
            }
        }

        private void JYViewContainer_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Repositioning matters only while the tool window is visible; a hidden window is
                // repositioned on its next show.
                if (m_jyToolWnd?.Visibility == Visibility.Visible)
                {
                    m_jyToolWnd?.PositionToolWnd();
                }
            }
            catch
            {
            }
        }

        public void CreateVideoWindow()
        {
            // This guard makes creation one-shot, so repeated calls keep the first window and its
            // first size.
            if (_videoWindow != null)
            {
                return;
            }

            PlayerView.Instance.SetContainer(playerViewContainer);
            // The window is sized from the entry's rendered size at call time, which is zero if
            // this runs before layout.
            _videoWindow = new VideoWindow
            {
                Width = ActualWidth,
                Height = ActualHeight
            };
            _videoWindow.SetEntry(this);
        }
    }
}
