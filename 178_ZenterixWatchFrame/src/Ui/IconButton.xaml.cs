/*
 * A user control that is its own data context. On mouse-up it posts an ExecuteButtonCallBackCmd
 * with mButtonType and buttionRoot to the bus, then raises Click.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace Zenterix.WatchFrame.Ui
{
    /// <summary>
    /// IconButton.xaml 的交互逻辑
    /// </summary>
    public partial class IconButton : UserControl
    {
        public IconButton()
        {
            InitializeComponent();

            // Set to itself so bindings in the XAML resolve against this control's own members.
            DataContext = this;
        }

        private void OnClick()
        {
            var cmd = new ExecuteButtonCallBackCmd(mButtonType,buttionRoot);
            MessageBus.CommImpl.Impl.PostMessage(cmd);
            // Runs after the bus post, and only if Click has handlers.
            Click?.Invoke(this, new RoutedEventArgs());
        }

        #region event

        private void Element_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// A click is raised by mouse-up alone, because the mouse-down and leave handlers do
        /// nothing.
        /// </summary>
        private void Element_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                OnClick();
            }
            catch (Exception)
            {
            }
        }

        private void StackPanel_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        #endregion
    }
}
