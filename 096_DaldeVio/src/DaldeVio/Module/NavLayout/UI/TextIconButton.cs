/*
 * A Button subclass that adds a checked flag, defaulting to false, and a text label as dependency
 * properties. Neither property has a change callback, so both only store values for bindings and
 * the style.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.NavLayout.UI
{
    public class TextIconButton : Button
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(
                nameof(IsChecked),
                typeof(bool),
                typeof(TextIconButton), new PropertyMetadata(false)
                );
        public static readonly DependencyProperty BtnNameProperty =
    DependencyProperty.Register(
        nameof(BtnName),
        typeof(string),
        typeof(TextIconButton));
        /// <summary>
        /// Makes WPF look up the default style keyed on TextIconButton instead of Button's style.
        /// </summary>
        static TextIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextIconButton), new FrameworkPropertyMetadata(typeof(TextIconButton)));
        }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public string BtnName { get => (string)GetValue(BtnNameProperty); set => SetValue(BtnNameProperty, value); }
    }
}
