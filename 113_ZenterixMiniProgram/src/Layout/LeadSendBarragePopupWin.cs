/*
 * A popup that shows a description bound through LeadSendBarrageDescribe and closes itself through
 * CloseCommand. The window is its own DataContext, so its XAML binds to both.
 */
using BelvaTra.Log;
using BelvaTra.UILibrary.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.MiniProgram.Layout
{
    /// <summary>
    /// LeadSendBarragePopupWin.xaml 的交互逻辑
    /// </summary>
    public partial class LeadSendBarragePopupWin : UI.SynchronizedWindow
    {
        #region 
        public static readonly DependencyProperty LeadSendBarrageDescribeProperty = DependencyProperty.Register("LeadSendBarrageDescribe", typeof(string), typeof(LeadSendBarragePopupWin));
        public LeadSendBarragePopupWin()
        {
            this.DataContext = this;
            InitializeComponent();
        }

        public string LeadSendBarrageDescribe { set => SetValue(LeadSendBarrageDescribeProperty, value); get => (string)GetValue(LeadSendBarrageDescribeProperty); }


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
