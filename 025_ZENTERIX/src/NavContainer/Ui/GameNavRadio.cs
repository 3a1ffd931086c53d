/*
 * A Button subclass that only carries three extra dependency properties, IsHot, lGameId and
 * IsChecked, for a style or binding to read. It adds no click or toggle logic, so IsChecked
 * changes only when something sets it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.NavContainer.Ui
{
    public class GameNavRadio : Button
    {
        public static readonly DependencyProperty IsHotProperty;
        public static readonly DependencyProperty lGameIdProperty;
        public static readonly DependencyProperty IsCheckedProperty;

        /// <summary>
        /// Registering without metadata makes the defaults 0, 0 and false. Overriding
        /// DefaultStyleKey makes WPF look up a style keyed by GameNavRadio instead of reusing
        /// Button's.
        /// </summary>
        static GameNavRadio()
        {
            GameNavRadio.IsHotProperty = DependencyProperty.Register("IsHot", typeof(int), typeof(GameNavRadio));
            GameNavRadio.lGameIdProperty = DependencyProperty.Register("lGameId", typeof(int), typeof(GameNavRadio));
            GameNavRadio.IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool), typeof(GameNavRadio));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GameNavRadio), new FrameworkPropertyMetadata(typeof(GameNavRadio)));
        }

        public int IsHot
        {
            get { return (int)GetValue(IsHotProperty); }
            set { SetValue(IsHotProperty, value); }
        }

        public int lGameId
        {
            get { return (int)GetValue(lGameIdProperty); }
            set { SetValue(lGameIdProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }
    }
}
