/*
 * Gives a TextBox whose template must contain a TextBox named BoxText, and blocks typed input into
 * that inner box unless it is made only of ASCII digits.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PeldaVo.MainFrame.Module.Lobby.Controls
{
    public class PasswordTextBoxCtrl : TextBox
    {
        private TextBox numTextBox_;

        static PasswordTextBoxCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PasswordTextBoxCtrl),
                new FrameworkPropertyMetadata(typeof(PasswordTextBoxCtrl)));
        }

        public PasswordTextBoxCtrl()
        {
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            numTextBox_ = GetTemplateChild("BoxText") as TextBox;
            numTextBox_.PreviewTextInput += OnPreviewNumTextInput;
        }

        private void OnPreviewNumTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                Regex regex = new Regex("[^0-9]+");
                // The pattern matches any character outside 0 to 9, so "7" is let through and "7a"
                // is rejected by marking the event handled.
                e.Handled = regex.IsMatch((e.Text));
            }
            catch
            {
            }
        }
    }
}
