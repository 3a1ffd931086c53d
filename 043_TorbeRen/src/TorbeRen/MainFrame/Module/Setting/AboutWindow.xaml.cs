/*
 * Shows an about window that displays the running executable's version. A left click anywhere on
 * the window drags it, and the close button closes it. Each handler catches and discards any
 * exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorbeRen.MainFrame.Module.Setting
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            base.UseLayoutRounding = true;
        }      

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Prefixes the version with V, so a version of 2.1.0 becomes V2.1.0. If reading
                // the version throws, the label keeps whatever content the XAML gave it.
                VersionLabel.Content = string.Format("V{0}", BelvaTra.FXService.Instance.ExeVersion);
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
                // DragMove only works while the left button is held down, so the pressed state is
                // checked before calling it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
