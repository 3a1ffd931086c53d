/*
 * Popup window bound to the shared emoji view model that hides itself when it loses activation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.MsgBox;

namespace Zenterix.RoomInteractive.Emoji
{
    public partial class EmojiPopupWindow : Window
    {
        public EmojiPopupWindow()
        {
            // Set before InitializeComponent, so the XAML bindings see the shared instance from
            // the start.
            this.DataContext = EmojiViewModel.Instance;
            InitializeComponent();
        }

        /// <summary>
        /// Hides rather than closes, so the same window instance can be shown again.
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
            }
            catch { }
        }
    }
}
