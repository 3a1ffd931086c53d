/*
 * Pop-up window that shows the emoji picker bound to the shared EmojiViewModel instance, and
 * starts the view model's Init when the window is built. It hides itself when keyboard focus
 * leaves, unless the pointer is still over it. The MouseEnter and MouseLeave handlers track that
 * hover state in a flag.
 */
using System.Windows;
using Zenterix.WatchFrame.EmojiView.ViewModel;
using System.Windows.Input;

namespace Zenterix.WatchFrame.EmojiView
{
    /// <summary>
    /// EmojiPopWindow.xaml 的交互逻辑
    /// </summary>
    public partial class EmojiPopWindow : Window
    {
        private EmojiViewModel vm = EmojiViewModel.Instance();
        
        /// <summary>
        /// True while the pointer is inside the window. Set by Window_MouseEnter, cleared by
        /// Window_MouseLeave, and read only by Window_LostKeyboardFocus.
        /// </summary>
        private bool _bWinHover
        {
            get;
            set;
        }

        public EmojiPopWindow()
        {
            InitializeComponent();
            this.DataContext = vm;
            // vm is the shared singleton, so each newly constructed window calls Init again, and
            // each call starts another load thread.
            vm.Init();
        }
    
        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            try
            {
                // A focus loss while hovered leaves the window open. Otherwise it is hidden rather
                // than closed, so the same instance can be shown again.
                if (!_bWinHover)
                {
                    Hide();
                }
            }
            catch
            { }
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                _bWinHover = true;
            } 
            catch
            { } 
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                _bWinHover = false;
            } 
            catch
            { } 
        }
    }
}
