/*
 * A popup that shows a description bound through LeadSendPropertyDescribe and closes itself
 * through CloseCommand. The window is its own DataContext, so its XAML binds to both.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// LeadSendPropertyPopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class LeadSendPropertyPopupWin : UI.SynchronizedWindow
    {
        #region 
        public static readonly DependencyProperty LeadSendPropertyDescribeProperty = DependencyProperty.Register("LeadSendPropertyDescribe", typeof(string), typeof(LeadSendPropertyPopupWin));
        public LeadSendPropertyPopupWin()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        public string LeadSendPropertyDescribe { set => SetValue(LeadSendPropertyDescribeProperty, value); get => (string)GetValue(LeadSendPropertyDescribeProperty); }


        /// <summary>
        /// Each read returns a new command, and executing it closes this window.
        /// </summary>
        public ICommand CloseCommand => new DelegateCommand(obj =>
        {
            this.Close();
        });
        #endregion
    }
}
