/*
 * A window that follows a target window, shows a bindable description text and offers
 * `CloseCommand` for its template. `CloseCommand` wraps `Close` in a fresh `RelayCommand` on each
 * read. Following the target and showing or hiding come from `SynchronizedWindow`.
 */
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Zenterix.WatchFrame.MiniProgram.UI;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    /// <summary>
    /// 商城道具引导登录窗口
    /// </summary>
    public partial class LeadSendPropertyPopupWin : SynchronizedWindow
    {
        /// <summary>
        /// Backing store for `LeadSendPropertyDescribe`. It defaults to null until a caller sets
        /// it.
        /// </summary>
        public static readonly DependencyProperty LeadSendPropertyDescribeProperty = DependencyProperty.Register("LeadSendPropertyDescribe", typeof(string), typeof(LeadSendPropertyPopupWin), new PropertyMetadata(null));

        /// <summary>
        /// 初始化<see cref="LeadSendPropertyPopupWin"/>构造函数。
        /// </summary>
        public LeadSendPropertyPopupWin()
        {
            // Self as data context lets the XAML bind to `LeadSendPropertyDescribe` and
            // `CloseCommand` by name.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// 功能描述
        /// </summary>
        public string LeadSendPropertyDescribe
        {
            get { return (string)GetValue(LeadSendPropertyDescribeProperty); }
            set { SetValue(LeadSendPropertyDescribeProperty, value); }
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand => new RelayCommand(Close);
    }
}
