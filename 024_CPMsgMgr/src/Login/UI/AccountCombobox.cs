/*
 * Editable combo box for the account field, with its own default style and a placeholder text
 * block shown while the editor is empty. OnApplyTemplate finds the placeholder and the editable
 * text box by their template part names and hooks focus and text events on the text box. Gaining
 * focus hides the placeholder, and losing focus shows it again when nothing was entered. Text that
 * arrives without focus, such as a picked item, hides it too. The brush properties are plain
 * dependency properties for the template to bind to.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using BelvaTra.UILibrary.Helper;

namespace CP.MsgMgr.Login.UI
{
    //define style
    public class AccountCombobox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// Created once in the static constructor and shared by every instance.
        /// </summary>
        public static SolidColorBrush g_toggleBrush;

        static AccountCombobox()
        {
            // Makes the control look up a style keyed by its own type instead of the ComboBox
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AccountCombobox), new FrameworkPropertyMetadata(typeof(AccountCombobox)));
            try
            {
                g_toggleBrush = new SolidColorBrush(Colors.DarkRed);
            }
            catch
            {
            }
        }

        #region props

        /// <summary>
        /// Registered without metadata, so the value is null until the template or a setter
        /// supplies one; the same holds for the brush properties below.
        /// </summary>
        public static readonly DependencyProperty sDefaultTextProperty =
            DependencyProperty.Register("sDefaultText", typeof(string), typeof(AccountCombobox));

        public string sDefaultText
        {
            get
            {
                return (string)GetValue(sDefaultTextProperty);
            }
            set
            {
                SetValue(sDefaultTextProperty, value);
            }
        }

        public static readonly DependencyProperty DefaultTextColorBrushProperty =
            DependencyProperty.Register("DefaultTextColorBrush", typeof(SolidColorBrush), typeof(AccountCombobox));

        public SolidColorBrush DefaultTextColorBrush
        {
            get
            {
                return (SolidColorBrush)GetValue(DefaultTextColorBrushProperty);
            }
            set
            {
                SetValue(DefaultTextColorBrushProperty, value);
            }
        }

        public static readonly DependencyProperty TextBoxColorBrushProperty =
            DependencyProperty.Register("TextBoxColorBrush", typeof(SolidColorBrush), typeof(AccountCombobox));

        public SolidColorBrush TextBoxColorBrush
        {
            get
            {
                return (SolidColorBrush)GetValue(TextBoxColorBrushProperty);
            }
            set
            {
                SetValue(TextBoxColorBrushProperty, value);
            }
        }

        public static readonly DependencyProperty TextBoxCaretBrushProperty =
            DependencyProperty.Register("TextBoxCaretBrush", typeof(SolidColorBrush), typeof(AccountCombobox));

        public SolidColorBrush TextBoxCaretBrush
        {
            get
            {
                return (SolidColorBrush)GetValue(TextBoxCaretBrushProperty);
            }
            set
            {
                SetValue(TextBoxCaretBrushProperty, value);
            }
        }

        public static readonly DependencyProperty PopupBackBrushProperty =
            DependencyProperty.Register("PopupBackBrush", typeof(SolidColorBrush), typeof(AccountCombobox));

        public SolidColorBrush PopupBackBrush
        {
            get
            {
                return (SolidColorBrush)GetValue(PopupBackBrushProperty);
            }
            set
            {
                SetValue(PopupBackBrushProperty, value);
            }
        }

        #endregion

        private TextBox m_textBox = null;
        private TextBlock m_tipText = null;
        private bool m_bTextBoxFocus = false;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Either lookup gives null when the template has no part with that name; events are
            // hooked only when the text box is found.
            m_tipText = GetTemplateChild("Local_TipText") as TextBlock;

            m_textBox = GetTemplateChild("PART_EditableTextBox") as TextBox;
            if (m_textBox != null)
            {
                m_textBox.TextChanged += M_textBox_TextChanged;
                m_textBox.GotFocus += M_textBox_GotFocus;
                m_textBox.LostFocus += M_textBox_LostFocus; ;
            }
        }

        private void M_textBox_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Text is the combo box's own text, which the editable text box mirrors; an empty
                // value brings the placeholder back.
                if (Text.Length == 0)
                {
                    m_tipText.Visibility = Visibility.Visible;
                }
                m_bTextBoxFocus = false;
            }
            catch
            {

            }
        }

        private void M_textBox_GotFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                m_tipText.Visibility = Visibility.Hidden;
                m_bTextBoxFocus = true;
            }
            catch
            {

            }
        }

        private void M_textBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Only changes made while the editor lacks focus hide the placeholder here, for
                // example an item picked from the list; while focused, GotFocus has already hidden
                // it.
                if (!m_bTextBoxFocus && Text.Length > 0)
                {
                    m_tipText.Visibility = Visibility.Hidden;
                }
            }
            catch
            {

            }
        }
    }
}
