/*
 * Button subclass carrying two string dependency properties, PropCount and PropTip, for a template
 * to display; both start null because no default is registered.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    public class PropNumItemCtrl : Button
    {
        public static readonly DependencyProperty PropCountProperty;
        public static readonly DependencyProperty PropTipProperty;
        public String PropCount
        {
            get { return (string)base.GetValue(PropNumItemCtrl.PropCountProperty); }
            set { base.SetValue(PropNumItemCtrl.PropCountProperty, value); }
        }
        public String PropTip
        {
            get { return (string)base.GetValue(PropNumItemCtrl.PropTipProperty); }
            set { base.SetValue(PropNumItemCtrl.PropTipProperty, value); }
        }
        /// <summary>
        /// Each property is registered once here so XAML can bind to it, and DefaultStyleKey is
        /// pointed at this type so WPF applies a style keyed to PropNumItemCtrl.
        /// </summary>
        static PropNumItemCtrl()
        {
            PropNumItemCtrl.PropCountProperty = DependencyProperty.Register("PropCount", typeof(string), typeof(PropNumItemCtrl));
            PropNumItemCtrl.PropTipProperty = DependencyProperty.Register("PropTip", typeof(string), typeof(PropNumItemCtrl));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumItemCtrl), new FrameworkPropertyMetadata(typeof(PropNumItemCtrl)));
            
        }
    }
}
