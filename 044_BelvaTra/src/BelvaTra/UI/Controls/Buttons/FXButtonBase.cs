using System.Windows;
using System.Windows.Controls;

namespace BelvaTra.UI.Controls.Buttons
{
    public class FXButtonBase : Button
    {
        /// <summary>
        /// True when the button takes its colours from the current skin.
        /// </summary>
        public static readonly DependencyProperty ByThemeProperty =
            DependencyProperty.Register("ByTheme", typeof(bool), typeof(FXButtonBase));
        public bool ByTheme
        {
            get { return (bool)GetValue(ByThemeProperty); }
            set { SetValue(ByThemeProperty, value); }
        }
    }
}
