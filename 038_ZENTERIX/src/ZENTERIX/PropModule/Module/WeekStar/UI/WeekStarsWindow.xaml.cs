/*
 * Shows the week-star view in a WPF window bound to the shared WeekStarViewModel singleton. The
 * user can drag the window with the left mouse button and close it with a button. When the window
 * unloads, it clears the view model's _mainWin reference.
 */
using Zenterix.PropModule.Module.WeekStar.ViewModel;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.PropModule.Module.WeekStar.UI
{
    /// <summary>
    /// WeekStarsWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WeekStarsWindow : Window
    {
        public WeekStarsWindow()
        {
            InitializeComponent();
            // Every window instance binds to the same view model, so its state is shared across
            // windows and kept after one closes.
            DataContext = WeekStarViewModel.Instance;
            this.Loaded += WeekStarsWindow_Loaded;
            this.Unloaded += WeekStarsWindow_UnLoaded;
        }
        private void WeekStarsWindow_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void WeekStarsWindow_UnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                try
                {
                    // Clears the view model's _mainWin reference to this window once it is
                    // unloaded.
                    WeekStarViewModel.Instance._mainWin = null;
                }
                catch { }
            }
            catch
            {
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // WPF's DragMove throws unless the left button is pressed, so this check guards it
                // and the catch absorbs any remaining failure.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
        ~WeekStarsWindow()
        {
        }

    }
}
