/*
 * Shows the About window with the running app version in the label, lets the user drag the
 * borderless window by pressing anywhere on it, and closes it from the close button; every handler
 * discards exceptions so UI failures never propagate.
 */
using System;
using System.Windows;
using System.Windows.Input;
using BelvaTra.Report;

namespace Zenterix.SettingModel
{
    public partial class AboutWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
            //禁用抗锯齿
            UseLayoutRounding = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The version comes from the shared CenterInfo singleton, so a version "1.2.3"
                // becomes "V1.2.3".
                var appVersion = MsgBus.CenterInfo.Instance.sAppVersion;
                VersionLabel.Content = string.Format("V{0}", appVersion);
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
                // DragMove is only valid while the left button is held, hence the state check.
                if (e.ButtonState == MouseButtonState.Pressed) DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
