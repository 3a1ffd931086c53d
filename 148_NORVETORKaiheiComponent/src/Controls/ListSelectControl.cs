/*
 * A ComboBox subclass that adds three dependency properties: code text, a foreground brush and a
 * popup background brush. Its default style is looked up by its own type. Once the template is
 * applied, it finds a TextBox part named Temp_Label and copies every text change into sCodeText.
 * The CLR setter of sCodeText then raises CodeTextChangeEvent with the new text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace NORVETOR.KaiheiComponent.Controls
{
    public class ListSelectControl : System.Windows.Controls.ComboBox 
    {
        public EventHandler<string> CodeTextChangeEvent;

        public static readonly DependencyProperty sCodeTextProperty;
        public static readonly DependencyProperty CodeForgroundProperty;
        public static readonly DependencyProperty PopupBackBrushProperty;
        /// <summary>
        /// The event is raised only when the value goes through this CLR setter, as the template
        /// handler does. Bindings or SetValue calls that write the dependency property directly
        /// skip it.
        /// </summary>
        public string sCodeText { get => (string)GetValue(sCodeTextProperty); set { SetValue(sCodeTextProperty, value); CodeTextChangeEvent?.Invoke(this, value); } }
        public SolidColorBrush CodeForground { get => (SolidColorBrush)GetValue(CodeForgroundProperty); set => SetValue(CodeForgroundProperty, value); }
        public SolidColorBrush PopupBackBrush { get => (SolidColorBrush)GetValue(PopupBackBrushProperty); set => SetValue(PopupBackBrushProperty, value); }

        /// <summary>
        /// A static brush shared by all instances. It is created once, in the static constructor.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;
        private TextBox m_tempLabel;
        static ListSelectControl()
        {
            sCodeTextProperty = DependencyProperty.Register(nameof(sCodeText), typeof(string), typeof(ListSelectControl));
            CodeForgroundProperty = DependencyProperty.Register(nameof(CodeForground), typeof(SolidColorBrush), typeof(ListSelectControl));
            PopupBackBrushProperty = DependencyProperty.Register(nameof(PopupBackBrush), typeof(SolidColorBrush), typeof(ListSelectControl));
            // Overriding DefaultStyleKey makes WPF look up the theme style keyed by
            // ListSelectControl instead of the ComboBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListSelectControl), new FrameworkPropertyMetadata(typeof(ListSelectControl)));

            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);
            }
            catch
            {
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // If the template has no Temp_Label TextBox, no handler is attached and sCodeText only
            // changes when set from outside.
            m_tempLabel = GetTemplateChild("Temp_Label") as TextBox;
            if (m_tempLabel != null)
            {
                m_tempLabel.TextChanged += (s, e) =>
                {
                    try
                    {
                        sCodeText = m_tempLabel.Text;
                    }
                    catch 
                    {
                    }
                };
            }
        }
    }
}
