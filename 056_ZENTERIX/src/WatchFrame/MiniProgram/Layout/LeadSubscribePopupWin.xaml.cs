/*
 * A window that follows a target window, shows one bindable description string and exposes
 * `CloseCommand`, which wraps `Close`. Tracking of the target window's position and visibility is
 * inherited from `SynchronizedWindow`.
 */
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Zenterix.WatchFrame.MiniProgram.UI;

namespace Zenterix.WatchFrame.MiniProgram.Layout
{
    /// <summary>
    /// 引导用户订阅窗口
    /// </summary>
    public partial class LeadSubscribePopupWin : SynchronizedWindow
    {
        /// <summary>
        /// LeadSubscribeDescribeProperty的依赖属性
        /// </summary>
        public static readonly DependencyProperty LeadSubscribeDescribeProperty = DependencyProperty.Register("LeadSubscribeDescribe", typeof(string), typeof(LeadSubscribePopupWin), new PropertyMetadata(null));

        /// <summary>
        /// 功能描述
        /// </summary>
        public string LeadSubscribeDescribe
        {
            // Reads go through the dependency property, so values set by bindings or styles are
            // returned too.
            get { return (string)GetValue(LeadSubscribeDescribeProperty); }
            set { SetValue(LeadSubscribeDescribeProperty, value); }
        }

        /// <summary>
        /// 初始化<see cref="LeadSubscribePopupWin"/>构造函数。
        /// </summary>
        public LeadSubscribePopupWin()
        {
            // Unlike the two sibling windows, the components are built before the data context is
            // set. Bindings are then resolved once `DataContext` is assigned.
            InitializeComponent();
            DataContext = this;
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand => new RelayCommand(Close);
    }
}
