/*
 * A Button describing one subscribed channel: cover image, nickname, game name, attendant count, a
 * description and two flags for selection and live status. Every property is registered with an
 * explicit default: null for references, false for the flags and 0 for the count. None has a
 * change callback, so setting one never alters another. The cover is an ImageSource supplied from
 * outside; nothing here loads it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Zenterix.LiveInfoContainer.Model;
using Zenterix.Converter.Utility;

namespace Zenterix.LiveInfoContainer.Ui
{
    /// <summary>
    /// 订阅直播视频
    /// </summary>
    public class SubscribeVideoCtrl : Button
    {
        /// <summary>
        /// Explicit null default, the same as leaving the metadata out for a reference type.
        /// </summary>
        public static readonly DependencyProperty CoverImageProperty =
            DependencyProperty.Register("CoverImage", typeof(ImageSource), typeof(SubscribeVideoCtrl),
                new PropertyMetadata(null));
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(SubscribeVideoCtrl), new PropertyMetadata(false));
        public static readonly DependencyProperty NickProperty =
            DependencyProperty.Register("Nick", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null));
        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null));
        /// <summary>
        /// The count is an int here, unlike the string counts of the neighbouring controls, so any
        /// text formatting is left to whatever displays it.
        /// </summary>
        public static readonly DependencyProperty AttendantCountProperty =
            DependencyProperty.Register("AttendantCount", typeof(int), typeof(SubscribeVideoCtrl), new PropertyMetadata(0));
        public static readonly DependencyProperty LivingDescProperty =
            DependencyProperty.Register("LivingDesc", typeof(string), typeof(SubscribeVideoCtrl), new PropertyMetadata(null));
        /// <summary>
        /// IsLiving and IsSelected are independent; one can be true while the other is false.
        /// </summary>
        public static readonly DependencyProperty IsLivingProperty =
            DependencyProperty.Register("IsLiving", typeof(bool), typeof(SubscribeVideoCtrl), new PropertyMetadata(false));

        static SubscribeVideoCtrl()
        {
            // Without this override the control would render with Button's default template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribeVideoCtrl), new FrameworkPropertyMetadata(typeof(SubscribeVideoCtrl)));
        }

        public ImageSource CoverImage
        {
            get { return (ImageSource)GetValue(CoverImageProperty); }
            set { SetValue(CoverImageProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public string Nick
        {
            get { return (string)GetValue(NickProperty); }
            set { SetValue(NickProperty, value); }
        }

        public string GameName
        {
            get { return (string)GetValue(GameNameProperty); }
            set { SetValue(GameNameProperty, value); }
        }

        public int AttendantCount
        {
            // Reads 0 until set, from the default in the registration.
            get { return (int)GetValue(AttendantCountProperty); }
            set { SetValue(AttendantCountProperty, value); }
        }

        public string LivingDesc
        {
            get { return (string)GetValue(LivingDescProperty); }
            set { SetValue(LivingDescProperty, value); }
        }

        public bool IsLiving
        {
            get { return (bool)GetValue(IsLivingProperty); }
            set { SetValue(IsLivingProperty, value); }
        }
    }
}
