/*
 * Small draggable popup that displays a fan badge. Its DataContext is a fresh BadgeModel built
 * from the constructor arguments, not the shared view model. ShowWnd shows it modally, owned by
 * the main window.
 */
using BelvaTra;
using VelreNex.WelriVo;
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// FansTipWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FansTipWnd : Window
    {
        public FansTipWnd(long pid, int iBadgeLevel, string name)
        {
            InitializeComponent();
            // iSFFlag is fixed at 0 for every badge shown here; only level, pid and name vary with
            // the arguments.
            DataContext = new BadgeModel { iBadgeLevel = iBadgeLevel, lPid = pid, iSFFlag = 0, sBadgeName = name };            
        }

        public void ShowWnd()
        {
            try
            {
                // Owning by the main window keeps the popup above it. ShowDialog blocks until the
                // popup closes, and exceptions from either step are swallowed.
                this.Owner = System.Windows.Application.Current.MainWindow;
                this.ShowDialog();
            }
            catch (Exception ex)
            {
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Guards DragMove, which throws unless the left button is down.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }
    }
}
