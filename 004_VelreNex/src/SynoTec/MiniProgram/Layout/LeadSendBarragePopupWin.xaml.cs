/*
 * Popup window with a bindable description text and a close command. Because DataContext is the
 * window itself, bindings in its markup read LeadSendBarrageDescribe and CloseCommand directly.
 * The description defaults to null until it is set.
 */
using SynoTec.MiniProgram.UI;
using BelvaTra.UI;
using System.Windows;
using System.Windows.Input;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// LeadsendbarragePopup win
    /// </summary>
    public partial class LeadSendBarragePopupWin : SynchronizedWindow
    {
        /// <summary>
        /// LeadsendbarrageDescribe dependency property
        /// </summary>
        public static readonly DependencyProperty LeadSendBarrageDescribeProperty =
            DependencyProperty.Register("LeadSendBarrageDescribe", typeof(string), typeof(LeadSendBarragePopupWin),
                new PropertyMetadata(null));

        /// <summary>
        /// leadsendbarragePopup win
        /// </summary>
        public LeadSendBarragePopupWin()
        {
            // DataContext is set before InitializeComponent, so the markup's bindings find this
            // window as their source as soon as they are created.
            DataContext = this;
            InitializeComponent();
        }


        /// <summary>
        /// LeadsendbarrageDescribe
        /// </summary>
        public string LeadSendBarrageDescribe
        
        {
            get { return (string)GetValue(LeadSendBarrageDescribeProperty); }
            set { SetValue(LeadSendBarrageDescribeProperty, value); }
        }

        /// <summary>
        /// close command
        /// </summary>
        public ICommand CloseCommand
        {
            // Each read returns a new command whose execution closes this window.
            get { return new DelegateCommand(obj => { Close(); }); }
        }
    }
}
