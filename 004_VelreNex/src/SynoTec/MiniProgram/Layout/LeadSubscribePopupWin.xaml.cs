/*
 * Popup window that shows a bindable description and closes through a command. Its DataContext is
 * the window itself, so the markup binds to LeadSubscribeDescribe and CloseCommand. The
 * description stays null until it is assigned.
 */
using System.Windows;
using System.Windows.Input;
using SynoTec.MiniProgram.UI;
using BelvaTra.UI;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// LeadsubscribePopup win
    /// </summary>
    public partial class LeadSubscribePopupWin : SynchronizedWindow
    {
        /// <summary>
        /// LeadsubscribeDescribe dependency property
        /// </summary>
        public static readonly DependencyProperty LeadSubscribeDescribeProperty =
            DependencyProperty.Register("LeadSubscribeDescribe", typeof(string), typeof(LeadSubscribePopupWin),
                new PropertyMetadata(null));

        /// <summary>
        /// LeadsubscribDescribe
        /// </summary>
        public string LeadSubscribeDescribe

        {
            get { return (string)GetValue(LeadSubscribeDescribeProperty); }
            set { SetValue(LeadSubscribeDescribeProperty, value); }
        }


        /// <summary>
        /// leadsubscribePopup win
        /// </summary>
        public LeadSubscribePopupWin()
        {
            InitializeComponent();
            // Here DataContext is assigned after InitializeComponent, and the bindings update to
            // this window when the context is set.
            DataContext = this;
        }

        /// <summary>
        /// close command
        /// </summary>
        public ICommand CloseCommand
        {
            // Each read creates a new command that calls Close on this window.
            get { return new DelegateCommand(obj => { Close(); }); }
        }
    }
}
