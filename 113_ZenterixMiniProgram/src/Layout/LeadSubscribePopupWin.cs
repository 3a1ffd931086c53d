/*
 * A popup that shows a description bound through LeadSubscribeDescribe and closes through
 * CloseCommand. The DataContext is set to the window itself after InitializeComponent.
 */
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// LeadSubscribePopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class LeadSubscribePopupWin : UI.SynchronizedWindow
    {
        #region 
        public static readonly DependencyProperty LeadSubscribeDescribeProperty = DependencyProperty.Register("LeadSubscribeDescribe", typeof(string), typeof(LeadSubscribePopupWin));

        public string LeadSubscribeDescribe { set => SetValue(LeadSubscribeDescribeProperty, value); get => (string)GetValue(LeadSubscribeDescribeProperty); }

        public LeadSubscribePopupWin()
        {
            this.InitializeComponent();
            this.DataContext = this;
        }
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
