/*
 * A window that follows a target window, shows a bindable description text and offers
 * `CloseCommand` for its template. `CloseCommand` builds a new `RelayCommand` around `Close` on
 * each read. Positioning and visibility come from `SynchronizedWindow`.
 */
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Zenterix.WatchFrame.MiniProgram.UI;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    /// <summary>
    /// 引导用户发送弹幕对话框
    /// </summary>
    public partial class LeadSendBarragePopupWin : SynchronizedWindow
    {
        /// <summary>
        /// Backing store for `LeadSendBarrageDescribe`. Its default is null, so no text shows until
        /// a caller sets it.
        /// </summary>
        public static readonly DependencyProperty LeadSendBarrageDescribeProperty = DependencyProperty.Register("LeadSendBarrageDescribe", typeof(string), typeof(LeadSendBarragePopupWin), new PropertyMetadata(null));


        /// <summary>
        /// 初始化<see cref="LeadSendBarragePopupWin"/>构造函数。
        /// </summary>
        public LeadSendBarragePopupWin()
        {
            // The window binds to itself, so the XAML can reach `LeadSendBarrageDescribe` and
            // `CloseCommand` directly.
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>
        /// 功能描述
        /// </summary>
        public string LeadSendBarrageDescribe
        {
            get { return (string) GetValue(LeadSendBarrageDescribeProperty); }
            set { SetValue(LeadSendBarrageDescribeProperty, value); }
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand => new RelayCommand(Close);
    }
}
