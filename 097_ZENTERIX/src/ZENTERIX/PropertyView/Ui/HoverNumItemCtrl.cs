/*
 * A RadioButton subclass, so checking one item unchecks the others in its group, with a GiftCount
 * string added for its template. The static constructor makes WPF use the style keyed by this
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropertyView.Ui
{
    public class HoverNumItemCtrl : RadioButton
    {
        static HoverNumItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HoverNumItemCtrl),
                                                    new FrameworkPropertyMetadata(typeof(HoverNumItemCtrl)));
        }

        public static readonly DependencyProperty GiftCountProperty =
          DependencyProperty.Register(
            "GiftCount",
            typeof(string),
            typeof(HoverNumItemCtrl)
          );
   

        /// <summary>
        /// Reads null until set, since the property is registered with no default.
        /// </summary>
        public string GiftCount
        {
            get
            {
                return ((string)(base.GetValue(GiftCountProperty)));
            }
            set
            {
                base.SetValue(GiftCountProperty, value);
            }
        }
    }
}
