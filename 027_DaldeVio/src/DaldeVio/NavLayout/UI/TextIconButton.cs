/*
 * Button with three bindable properties: a text label, the current game id and the id of this
 * button's tab. Overriding the default style key makes WPF look up a style keyed by this type, not
 * the plain Button style, so templates can bind these properties. Both ids default to 0.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.NavLayout.UI
{
    public class TextIconButton : Button
    {
        public static readonly DependencyProperty BtnNameProperty;
        public static readonly DependencyProperty CurGameIdProperty;
        public static readonly DependencyProperty TabGameIdProperty;
        static TextIconButton()
        {
            BtnNameProperty = DependencyProperty.Register("BtnName", typeof(string), typeof(TextIconButton));
            CurGameIdProperty = DependencyProperty.Register("CurGameId", typeof(int), typeof(TextIconButton));
            TabGameIdProperty = DependencyProperty.Register("TabGameId", typeof(int), typeof(TextIconButton));
            // Without this override the control would render with the ordinary Button template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextIconButton),
                new FrameworkPropertyMetadata(typeof(TextIconButton)));
        }
        public string BtnName
        {
            get => (string)GetValue(BtnNameProperty);
            set => SetValue(BtnNameProperty, value);
        }
        public int CurGameId
        {
            get => (int)GetValue(CurGameIdProperty);
            set => SetValue(CurGameIdProperty, value);
        }
        public int TabGameId
        {
            get => (int)GetValue(TabGameIdProperty);
            set => SetValue(TabGameIdProperty, value);
        }
    }
}
