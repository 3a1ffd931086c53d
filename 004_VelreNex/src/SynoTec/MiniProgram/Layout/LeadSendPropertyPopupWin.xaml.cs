/*
 * Gift-item popup window that shows a bindable description and closes through a command. It sets
 * its DataContext to itself, so the markup binds straight to LeadSendPropertyDescribe and
 * CloseCommand. The description is null by default.
 */
using System.Windows;
using System.Windows.Input;
using SynoTec.MiniProgram.UI;
using BelvaTra.UI;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// 赠送道具弹窗
    /// </summary>
    public partial class LeadSendPropertyPopupWin : SynchronizedWindow
    {
        /// <summary>
        /// LeadsendpropertyDescribe dependency property
        /// </summary>
        public static readonly DependencyProperty LeadSendPropertyDescribeProperty =
            DependencyProperty.Register("LeadSendPropertyDescribe", typeof(string), typeof(LeadSendPropertyPopupWin),
                new PropertyMetadata(null));

        /// <summary>
        /// leadsendpropertyPopup win
        /// </summary>
        public LeadSendPropertyPopupWin()
        {
            // Setting DataContext first means bindings created by InitializeComponent resolve
            // against this window from the start.
            DataContext = this;
            InitializeComponent();
        }


        /// <summary>
        /// LeadsendpropertyDescribe
        /// </summary>
        public string LeadSendPropertyDescribe
        {
            get { return (string)GetValue(LeadSendPropertyDescribeProperty); }
            set { SetValue(LeadSendPropertyDescribeProperty, value); }
        }

        /// <summary>
        /// close command
        /// </summary>
        public ICommand CloseCommand
        {
            // A new command is built on every read, and running it closes the window.
            get { return new DelegateCommand(obj => { Close(); }); }
        }
    }
}
