/*
 * A templated Control with no logic of its own. It exposes a tip text, defaulting to a single
 * space, and a width value for its style to bind. The static constructor registers both and points
 * DefaultStyleKey at this type, so its look comes from a style keyed by FragmentProgress.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.ChargeStationView.Ui
{
    /// <summary>
    /// 碎片进度条 自定义视图
    /// </summary>
    public class FragmentProgress : Control
    {
        public static readonly DependencyProperty sFragmentTipProperty;
        public static readonly DependencyProperty CurValueWidthProperty;


        static FragmentProgress()
        {
            FragmentProgress.sFragmentTipProperty = DependencyProperty.Register("sFragmentTip", typeof(string), typeof(FragmentProgress), new PropertyMetadata(" "));
            // Registered without metadata, so CurValueWidth defaults to 0.0 until it is set or
            // bound.
            FragmentProgress.CurValueWidthProperty = DependencyProperty.Register("CurValueWidth", typeof(double), typeof(FragmentProgress));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FragmentProgress), new FrameworkPropertyMetadata(typeof(FragmentProgress)));
        }

        public string sFragmentTip
        {
            get { return (string)GetValue(sFragmentTipProperty); }
            set { SetValue(sFragmentTipProperty, value); }
        }

        public double CurValueWidth
        {
            get { return (double)GetValue(CurValueWidthProperty); }
            set { SetValue(CurValueWidthProperty, value); }
        }

    }
}
