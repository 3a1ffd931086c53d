/*
 * Shows a draggable modal tip window bound to a BadgeModel built from the constructor's pid, badge
 * level and name, with iSFFlag fixed at 0. Callers construct it and then call ShowWnd, which makes
 * the application main window its owner and blocks until the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
	public partial class FansTipWnd : Window
	{
        public FansTipWnd(long pid, int iBadgeLevel, string name)
        {
            InitializeComponent();
            this.DataContext = new Model.BadgeModel() { iBadgeLevel = iBadgeLevel, lPid = pid, iSFFlag = 0, sBadgeName = name };
        }
        public void ShowWnd()
        {
            try
            {
                    // Owner is set before ShowDialog. Any exception, such as from calling ShowWnd
                    // again on a window that is already shown, is swallowed, so the caller sees no
                    // error.
                    Owner = System.Windows.Application.Current.MainWindow;
                    ShowDialog();
                
            }
            catch (Exception)
            {
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                    Close();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove throws unless the left button is down, so the state is checked first.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
