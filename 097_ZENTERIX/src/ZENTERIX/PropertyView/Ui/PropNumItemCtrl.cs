/*
 * A Button subclass carrying two strings for its template, PropCount and PropTip. Both are
 * registered without metadata, so each reads null until set. The static constructor makes WPF use
 * the style keyed by PropNumItemCtrl.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.PropertyView.Ui
{
    public class PropNumItemCtrl : Button
    {
        static PropNumItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PropNumItemCtrl),
                                                    new FrameworkPropertyMetadata(typeof(PropNumItemCtrl)));
        }

        public static readonly DependencyProperty PropCountProperty =
          DependencyProperty.Register(
            "PropCount",
            typeof(string),
            typeof(PropNumItemCtrl)
          );
        public static readonly DependencyProperty PropTipProperty =
         DependencyProperty.Register(
           "PropTip",
           typeof(string),
           typeof(PropNumItemCtrl)
         );

        /// <summary>
        /// PropCount is text, not a number. No parsing or range check happens here, so whatever
        /// string the caller sets is what the template receives.
        /// </summary>
        public string PropCount
        {
            get
            {
                return ((string)(base.GetValue(PropCountProperty)));
            }
            set
            {
                base.SetValue(PropCountProperty, value);
            }
        }

        public string PropTip
        {
            get
            {
                return ((string)(base.GetValue(PropTipProperty)));
            }
            set
            {
                base.SetValue(PropTipProperty, value);
            }
        }
    }
}
