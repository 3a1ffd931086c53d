/*
 * A Button subclass that carries a video's display data for its template: an icon image, a class
 * name, and visibility switches for the class name, a play icon and a default cover. It only
 * stores these values as dependency properties; what the control looks like comes from the style
 * keyed by this type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class VideoShowControl : Button
    {
        /// <summary>
        /// None of these registrations supplies metadata. Unset values therefore fall back to type
        /// defaults: null for the icon and name, and Visibility.Visible, the enum's zero value, for
        /// each visibility switch.
        /// </summary>
        public static readonly DependencyProperty VideoIconProperty = DependencyProperty.Register("VideoIcon", typeof(ImageSource), typeof(VideoShowControl));
        public static readonly DependencyProperty ClassNameVisibleProperty = DependencyProperty.Register("ClassNameVisible", typeof(Visibility), typeof(VideoShowControl));
        public static readonly DependencyProperty ClassNameProperty = DependencyProperty.Register("ClassName", typeof(String), typeof(VideoShowControl));
        public static readonly DependencyProperty PlayIconVisibleProperty = DependencyProperty.Register("PlayIconVisible", typeof(Visibility), typeof(VideoShowControl));
        public static readonly DependencyProperty DefaultCoverVisibleProperty = DependencyProperty.Register("DefaultCoverVisible", typeof(Visibility), typeof(VideoShowControl));

        /// <summary>
        /// Points the default style lookup at this type, so the control uses its own template
        /// instead of the plain Button look.
        /// </summary>
        static VideoShowControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(VideoShowControl), new FrameworkPropertyMetadata(typeof(VideoShowControl)));
        }

        public ImageSource VideoIcon
        {
            get => (ImageSource)GetValue(VideoIconProperty);
            set => SetValue(VideoIconProperty, value);
        }

        public Visibility ClassNameVisible
        {
            get => (Visibility)GetValue(ClassNameVisibleProperty);
            set => SetValue(ClassNameVisibleProperty, value);
        }

        public String ClassName
        {
            get => (String)GetValue(ClassNameProperty);
            set => SetValue(ClassNameProperty, value);
        }

        public Visibility PlayIconVisible
        {
            get => (Visibility)GetValue(PlayIconVisibleProperty);
            set => SetValue(PlayIconVisibleProperty, value);
        }

        /// <summary>
        /// Set by the host code to Visible or Collapsed. Because the default is Visible, the cover
        /// shows until something hides it.
        /// </summary>
        public Visibility DefaultCoverVisible
        {
            get => (Visibility)GetValue(DefaultCoverVisibleProperty);
            set => SetValue(DefaultCoverVisibleProperty, value);
        }
    }
}
