/*
 * A radio button that adds one string dependency property, GiftCount, which a template or binding
 * can display. The static constructor registers it and overrides DefaultStyleKeyProperty, so WPF
 * applies a style keyed by this class instead of RadioButton's.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.PropertyView.Ui
{
    public class HoverNumItemCtrl : System.Windows.Controls.RadioButton
    {
        public static readonly DependencyProperty GiftCountProperty;
        static HoverNumItemCtrl() {
            HoverNumItemCtrl.GiftCountProperty = DependencyProperty.Register("GiftCount", typeof(string), typeof(HoverNumItemCtrl), null);
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HoverNumItemCtrl), 
                new FrameworkPropertyMetadata(typeof(HoverNumItemCtrl)));
        }
        public HoverNumItemCtrl()
        {
        }
        public string GiftCount
        {
            get  {
                return (string)base.GetValue(HoverNumItemCtrl.GiftCountProperty);
            }
            set {
                base.SetValue(HoverNumItemCtrl.GiftCountProperty, value);
            }
        }
    }
}
