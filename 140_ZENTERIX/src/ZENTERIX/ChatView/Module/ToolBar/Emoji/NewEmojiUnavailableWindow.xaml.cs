/*
 * A pop-up window bound to the EmojiVM singleton that shows a horizontally paged list of emoji
 * unlock entries. Both its button and losing focus hide it rather than close it, so ShowWindow can
 * reuse the same instance after scrolling back to the start. Scroll events keep the view model's
 * left and right arrow flags in step with the scroll position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ChatView.UI;
using Zenterix.ChatView.ViewModel;
using BelvaTra.UI.Controls.Buttons;

namespace Zenterix.ChatView.Module.ToolBar.Emoji
{
    /// <summary>
    /// Interaction logic for NewEmojiUnavailableWindow.xaml
    /// </summary>
    public partial class NewEmojiUnavailableWindow
    {
        public NewEmojiUnavailableWindow()
        {
            // Setting DataContext before InitializeComponent lets bindings resolve against EmojiVM
            // as soon as the XAML loads.
            DataContext = EmojiVM.Instance;
            InitializeComponent();
        }

        private void EmojiUnavailButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch { }
        }

        private void unLockScrollView_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel down (a negative delta) pages right and wheel up pages left, while a zero
            // delta does nothing.
            if(e.Delta < 0)
            {
                unLockScrollView.PageRight();
            }
            else if(e.Delta > 0)
            {
                unLockScrollView.PageLeft();
            }
        }

        private void unLockScrollView_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                // Left is disabled when the offset is within 0.1 of zero. Right is disabled when
                // the viewport's right edge is within 0.1 of the extent's end, or when there is at
                // most one unlock entry. For example, offset 600, viewport 300 and extent 900 give
                // 600+300-900 = 0, so right is disabled.
                EmojiVM.Instance.UnlockLeftEnable = Math.Abs(unLockScrollView.HorizontalOffset) < 0.1 ? false : true;
                EmojiVM.Instance.UnlockRightEnable = Math.Abs(unLockScrollView.HorizontalOffset + unLockScrollView.ViewportWidth - unLockScrollView.ExtentWidth) < 0.1 ? 
                    false : (EmojiVM.Instance.vUnlockEmojiInfoList.Count <= 1 ? false : true);
            }
            catch { }
        }

        private void LeftButton_OnClick(object sender, RoutedEventArgs e)
        {
            unLockScrollView.PageLeft();
        }

        private void RightButton_OnClick(object sender, RoutedEventArgs e)
        {
            unLockScrollView.PageRight();
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch { }
        }

        public void ShowWindow()
        {
            try
            {
                unLockScrollView?.ScrollToHome();
                Show();
            }
            catch { }
        }
    }
}
