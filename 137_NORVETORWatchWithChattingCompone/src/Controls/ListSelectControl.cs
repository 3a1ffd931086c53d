/*
 * A ComboBox that copies the text of a TextBox named "Temp_Label" from its control template into
 * the sCodeText property. Each assignment through the property's CLR setter raises
 * CodeTextChangeEvent with the new string. Copying starts only after OnApplyTemplate finds that
 * part, and only if the template contains it. CodeForground and PopupBackBrush are brush
 * properties for the template to bind to.
 */
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NORVETOR.WatchWithChattingComponent.Controls
{
    /// <summary>
    /// 补充标记下拉
    /// </summary>
    public class ListSelectControl : ComboBox
    {
        public static readonly DependencyProperty sCodeTextProperty = DependencyProperty.Register("sCodeText", typeof(string), typeof(ListSelectControl));

        public string sCodeText
        {
            get { return (string)GetValue(sCodeTextProperty); }
            // Only this CLR setter raises the event; bindings, styles or direct SetValue calls on
            // sCodeTextProperty change the value without raising it.
            set
            {
                SetValue(sCodeTextProperty, value);
                // The event fires on every assignment, even when the same string is stored again.
                if (CodeTextChangeEvent != null)
                    CodeTextChangeEvent(this, value);
            }
        }

        public EventHandler<string> CodeTextChangeEvent;


        public static readonly DependencyProperty CodeForgroundProperty =
            DependencyProperty.Register("CodeForground", typeof(SolidColorBrush), typeof(ListSelectControl));
        public SolidColorBrush CodeForground
        {
            get { return (SolidColorBrush)GetValue(CodeForgroundProperty); }
            set
            {
                SetValue(CodeForgroundProperty, value);
            }
        }

        public static readonly DependencyProperty PopupBackBrushProperty =
            DependencyProperty.Register("PopupBackBrush", typeof(SolidColorBrush), typeof(ListSelectControl));
        public SolidColorBrush PopupBackBrush
        {
            get { return (SolidColorBrush)GetValue(PopupBackBrushProperty); }
            set
            {
                SetValue(PopupBackBrushProperty, value);
            }
        }


        /// <summary>
        /// Shared by all instances, created once by the static constructor.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;

        static ListSelectControl()
        {
            // Makes the control take the theme style keyed by its own type instead of the ComboBox
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ListSelectControl), new FrameworkPropertyMetadata(typeof(ListSelectControl)));

            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);
            }
            catch
            { }
        }

        private System.Windows.Controls.TextBox m_tempLabel;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // This is null when the template has no part with this name or the part is not a
            // TextBox. In that case nothing is wired and sCodeText is never updated from typing.
            m_tempLabel = GetTemplateChild("Temp_Label") as System.Windows.Controls.TextBox;
            if (m_tempLabel != null)
            {
                m_tempLabel.TextChanged += (s, e) =>
                {
                    // Exceptions from the setter, including ones thrown by CodeTextChangeEvent
                    // subscribers, are swallowed here.
                    try
                    {
                        sCodeText = m_tempLabel.Text;
                    }
                    catch
                    { }
                };
            }
        }
    }
}
