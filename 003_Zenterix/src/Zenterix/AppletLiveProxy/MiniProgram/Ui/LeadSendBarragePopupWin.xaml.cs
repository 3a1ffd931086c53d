/*
 * A window that is its own DataContext, so its XAML can bind to the LeadSendBarrageDescribe text
 * and to CloseCommand, which hides the window instead of closing it.
 */
using System.Windows;
using System.Windows.Input;
using BelvaTra.UI;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public partial class LeadSendBarragePopupWin : Window
    {
        public LeadSendBarragePopupWin()
        {
            // DataContext is set before InitializeComponent, so bindings resolve against this
            // window from the start.
            this.DataContext = this;
            InitializeComponent();
        }

        public static readonly DependencyProperty LeadSendBarrageDescribeProperty = DependencyProperty.Register("LeadSendBarrageDescribe", typeof(string), typeof(LeadSendBarragePopupWin),new PropertyMetadata(null));

        public string LeadSendBarrageDescribe
        {
            get { return (string) GetValue(LeadSendBarrageDescribeProperty); }
            set { SetValue(LeadSendBarrageDescribeProperty, value); }
        }

        public ICommand CloseCommand
        {
            get
            {
                // Each read of the property builds a new DelegateCommand.
                return new DelegateCommand(obj =>
                {
                    Hide();
                });
            }
        }
    }
}
