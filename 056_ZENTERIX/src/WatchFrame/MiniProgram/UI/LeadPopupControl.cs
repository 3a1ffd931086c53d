/*
 * A templated control carrying a description string and a close command as dependency properties.
 * A style can bind its text and a button's command to them. The default style key is set to this
 * type in the static constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    /// <summary>
    /// Holds no logic of its own; everything visible comes from the style keyed by
    /// `LeadPopupControl`.
    /// </summary>
    public class LeadPopupControl : Control
    {
        public static readonly DependencyProperty LeadDescribeProperty = DependencyProperty.Register("LeadDescribe", typeof(string), typeof(LeadPopupControl), new PropertyMetadata(null));
        /// <summary>
        /// The command defaults to null. A button bound to it while unset does nothing when
        /// clicked.
        /// </summary>
        public static readonly DependencyProperty CloseProperty        = DependencyProperty.Register("Close", typeof(ICommand), typeof(LeadPopupControl), new PropertyMetadata(null));

        /// <summary>
        /// 初始化<see cref="LeadPopupControl"/>构造函数。
        /// </summary>
        static LeadPopupControl()
        {
            //获取依赖属性的元数据的时候，获取到的是其真正类型的原数据（不会获取到附属类（基类的）原数据）
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (LeadPopupControl), new FrameworkPropertyMetadata(typeof (LeadPopupControl)));
        }

        /// <summary>
        /// 功能描述
        /// </summary>
        public string LeadDescribe
        {
            get { return (string)GetValue(LeadDescribeProperty); }
            set { SetValue(LeadDescribeProperty, value); }
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand Close
        {
            get { return (ICommand)GetValue(CloseProperty); }
            set { SetValue(CloseProperty, value); }
        }
    }
}
