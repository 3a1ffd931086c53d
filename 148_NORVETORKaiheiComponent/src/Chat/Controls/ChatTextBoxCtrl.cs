/*
 * Text box whose control template holds an inner TextBox; SetInputFocus sends keyboard focus to
 * that inner part once OnApplyTemplate has found it, and swallows any exception.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORVETOR.KaiheiComponent.Chat.Controls
{
    public class ChatTextBoxCtrl : TextBox
    {
        private TextBox textBox_;

        static ChatTextBoxCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatTextBoxCtrl), new FrameworkPropertyMetadata(typeof(ChatTextBoxCtrl)));
        }

        public ChatTextBoxCtrl()
        {
            
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Null if the template has no TextBox named BoxText, so focusing then does nothing.
            textBox_ = GetTemplateChild("BoxText") as TextBox;
        }

        public void SetInputFocus()
        {
            try
            {
                if (textBox_ != null)
                {
                    textBox_.Focus();
                }
            }
            catch
            {
            }
        }
    }
}
