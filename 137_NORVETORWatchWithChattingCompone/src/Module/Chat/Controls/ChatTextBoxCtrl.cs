/*
 * Text box control with its own default style, whose template should contain a TextBox part named
 * BoxText; SetInputFocus moves keyboard focus to that part.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORVETOR.WatchWithChattingComponent.Module.Chat.Controls
{
    public class ChatTextBoxCtrl : TextBox
    {
        static ChatTextBoxCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatTextBoxCtrl), new FrameworkPropertyMetadata(typeof(ChatTextBoxCtrl)));
        }

        /// <summary>
        /// 输入框
        /// </summary>
        private TextBox textBox_;

        public ChatTextBoxCtrl()
        {
        }

        /// <summary>
        /// 获取控件模板
        /// </summary>

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part is looked up on each template application; if it is missing or not a
            // TextBox, the field is null and SetInputFocus does nothing.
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
