/*
 * Simple about dialog: it shows the program version and process architecture when loaded, can be
 * dragged with the left mouse button, and closes from its close button.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace DaldeVio.TitleBar.Setting.Windows
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            // Layout rounding snaps element bounds to whole pixels for sharper rendering.
            UseLayoutRounding = true;
            
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // For example, an ExeVersion of "5.0.1" and an architecture text of "x64" give the
                // label "V5.0.1.x64".
                VersionLabel.Content = $"V{BelvaTra.FXService.Instance.ExeVersion}.{BelvaTra.FXService.GetProcessArchitecture()}";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 响应窗口移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove needs the left button to be down; checking the state first avoids the
                // exception it throws otherwise.
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }           
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 响应窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
