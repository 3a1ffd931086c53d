/*
 * Lookless control that exposes a tip string and a width value as dependency properties for its
 * template to bind to. The static constructor sets the default style key, so the theme style
 * registered for FragmentProgress supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.RoomExtra.ExpressLottery.Ui
{
    public class FragmentProgress : Control
    {
        /// <summary>
        /// Defaults to a single space rather than null, so a bound text element reads a non-null
        /// string before any value is set.
        /// </summary>
        public static readonly DependencyProperty sFragmentTipProperty =
          DependencyProperty.Register("sFragmentTip", typeof(string), typeof(FragmentProgress), new PropertyMetadata(" "));

        /// <summary>
        /// Registered without metadata, so its default is 0.0 and there is no change callback.
        /// </summary>
        public static readonly DependencyProperty CurValueWidthProperty =
            DependencyProperty.Register("CurValueWidth", typeof(double), typeof(FragmentProgress));

        static FragmentProgress()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FragmentProgress),
    new FrameworkPropertyMetadata(typeof(FragmentProgress)));
        }

        public string sFragmentTip
        {
            get => (string)GetValue(sFragmentTipProperty);
            set => SetValue(sFragmentTipProperty, value);
        }

        public double CurValueWidth
        {
            get => (double)GetValue(CurValueWidthProperty);
            set => SetValue(CurValueWidthProperty, value);
        }

    }
}
