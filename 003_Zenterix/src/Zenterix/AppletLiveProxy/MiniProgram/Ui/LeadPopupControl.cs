/*
 * A lookless WPF control whose template comes from a default style keyed to its own type. It
 * exposes two dependency properties for that template to bind: a description string and a Close
 * command, both null by default.
 */
using System.Windows;
using System.Windows.Input;
using BelvaTra.UI;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class LeadPopupControl : System.Windows.Controls.Control
    {
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look for a style keyed to LeadPopupControl rather
        /// than Control, so without such a style no template is applied.
        /// </summary>
        static LeadPopupControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LeadPopupControl),
                new FrameworkPropertyMetadata(typeof(LeadPopupControl)));
        }

        public static readonly DependencyProperty LeadDescribeProperty =
            DependencyProperty.Register("LeadDescribe", typeof(string), typeof(LeadPopupControl),
                new PropertyMetadata(null));

        public string LeadDescribe
        {
            get { return (string) GetValue(LeadDescribeProperty); }
            set { SetValue(LeadDescribeProperty, value); }
        }

        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.Register("Close", typeof(ICommand), typeof(LeadPopupControl),
                new PropertyMetadata(null));

        public ICommand Close
        {
            get { return (ICommand) GetValue(CloseProperty); }
            set { SetValue(CloseProperty, value); }
        }
    }
}
