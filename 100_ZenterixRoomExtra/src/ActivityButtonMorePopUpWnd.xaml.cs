using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomExtra
{
    /// <summary>
    /// The popup of the activity buttons that don't fit in the bar; ActivityBtnsMgrCtrl fills it,
    /// places it above its more button and hides it.
    /// </summary>
    public partial class ActivityButtonMorePopUpWnd : Window
    {
        public Action actSizeChange { get; set; }

        public ActivityButtonMorePopUpWnd()
        {
            InitializeComponent();
        }

        public int GetButtonCount()
        {
            return btnsWrapPanel.Children.Count;
        }

        /// <summary>
        /// Each button sits in its own Grid wrapper, emptied first so the button can be added
        /// to the bar again.
        /// </summary>
        public void ClearAllButtons()
        {
            foreach (var item in btnsWrapPanel.Children)
            {
                (item as Grid).Children.Clear();
            }
            btnsWrapPanel.Children.Clear();
        }

        public void AddButton(UIElement element)
        {
            Grid grid = new Grid();
            grid.Children.Add(element);
            btnsWrapPanel.Children.Add(grid);
        }

        public void HideWindow()
        {
            Hide();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            actSizeChange?.Invoke();
        }
    }
}
