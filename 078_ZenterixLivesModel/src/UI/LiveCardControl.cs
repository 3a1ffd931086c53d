/*
 * A Button subclass that exposes a live item's images, texts and card brushes as dependency
 * properties, so a style or template can bind to them and a caller can set them in code. The
 * static constructor runs once before the first card is built. It points the default style lookup
 * at this type and loads a set of images and a clip geometry into static properties that every
 * card shares. Because loading sits in an empty catch, a step that throws leaves it and every
 * static after it null, and the cards are still created.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.LivesModel.UI
{
    /// <summary>
    /// Has no logic of its own beyond the registered properties; how a card looks comes entirely
    /// from the style found for its type key.
    /// </summary>
    public class LiveCardControl : Button
    {
        /// <summary>
        /// Each property is registered without metadata, so its default is null until a style,
        /// binding or caller sets it; the registered name must match the wrapper's name for XAML to
        /// resolve it.
        /// </summary>
        public static readonly DependencyProperty BackIconProperty =
            DependencyProperty.Register("BackIcon", typeof(BitmapImage), typeof(LiveCardControl));
        public static readonly DependencyProperty AvatarIconProperty =
            DependencyProperty.Register("AvatarIcon", typeof(BitmapImage), typeof(LiveCardControl));
        public static readonly DependencyProperty sAvatarUriProperty =
            DependencyProperty.Register("sAvatarUri", typeof(string), typeof(LiveCardControl));
        public static readonly DependencyProperty VideoIconProperty =
            DependencyProperty.Register("VideoIcon", typeof(BitmapImage), typeof(LiveCardControl));
        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(LiveCardControl));
        public static readonly DependencyProperty sLiveDescProperty =
            DependencyProperty.Register("sLiveDesc", typeof(string), typeof(LiveCardControl));
        public static readonly DependencyProperty sPopularityProperty =
            DependencyProperty.Register("sPopularity", typeof(string), typeof(LiveCardControl));

        /// <summary>
        /// The four brushes exist only for the template to use; nothing in this class reads them.
        /// </summary>
        public static readonly DependencyProperty CardBackgroundProperty =
            DependencyProperty.Register("CardBackground", typeof(SolidColorBrush), typeof(LiveCardControl));

        public static readonly DependencyProperty CardHoverBackgroundProperty =
            DependencyProperty.Register("CardHoverBackground", typeof(SolidColorBrush), typeof(LiveCardControl));

        public static readonly DependencyProperty TVCornerProperty =
            DependencyProperty.Register("TVCorner", typeof(BitmapImage), typeof(LiveCardControl));

        public static readonly DependencyProperty CardShadowProperty =
            DependencyProperty.Register("CardShadow", typeof(SolidColorBrush), typeof(LiveCardControl));

        public static readonly DependencyProperty DescriptionForegroundProperty =
            DependencyProperty.Register("DescriptionForeground", typeof(SolidColorBrush), typeof(LiveCardControl));

        /// <summary>
        /// Static, so one image or geometry object is shared by all cards rather than loaded once
        /// per card.
        /// </summary>
        public static BitmapImage g_VideoImage { get; set; }
        public static BitmapImage g_AvatarImage { get; set; }
        public static BitmapImage g_controlBk0 { get; set; }
        public static BitmapImage g_controlBk { get; set; }
        public static BitmapImage g_popularityicon { get; set; }
        public static BitmapImage g_playaminicon { get; set; }
        public static EllipseGeometry g_headerGrometry { get; set; }

        static LiveCardControl()
        {
            // Makes WPF look up a style keyed by LiveCardControl instead of the Button style;
            // without it the card would render as a plain button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LiveCardControl), new FrameworkPropertyMetadata(typeof(LiveCardControl)));
            // The order matters: if reading Application.Current's resources throws, for example
            // when there is no current application, the pack images and the geometry below are
            // never created.
            try
            {
                // A missing resource key yields null through the cast rather than an exception.
                g_AvatarImage = (BitmapImage)System.Windows.Application.Current.Resources["HEADER_IMG"];
                g_popularityicon = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;Component/Resources/Lives/popularityicon.png", UriKind.Absolute));
                g_playaminicon = new BitmapImage(new Uri(@"pack://application:,,,/BelvaTra.UILibrary;Component/Resources/Lives/playamin.png", UriKind.Absolute));
                // The circle is centred at (11, 11) with both radii 11, so it exactly fills a 22
                // by 22 square starting at the origin.
                g_headerGrometry = new EllipseGeometry(new Point(11, 11), 11, 11);
            }
            catch { }
        }

        public LiveCardControl()
        {
        }

        /// <summary>
        /// The wrappers only call GetValue and SetValue; bindings and styles set values directly
        /// and skip them, so any logic added here would not run in those cases.
        /// </summary>
        public BitmapImage BackIcon
        {
            get { return (BitmapImage)GetValue(BackIconProperty); }
            set { SetValue(BackIconProperty, value); }
        }
        public BitmapImage AvatarIcon
        {
            get { return (BitmapImage)GetValue(AvatarIconProperty); }
            set { SetValue(AvatarIconProperty, value); }
        }
        public string sAvatarUri
        {
            get { return (string)GetValue(sAvatarUriProperty); }
            set { SetValue(sAvatarUriProperty, value); }
        }
        public BitmapImage VideoIcon
        {
            get { return (BitmapImage)GetValue(VideoIconProperty); }
            set { SetValue(VideoIconProperty, value); }
        }
        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }
        public string sLiveDesc
        {
            get { return (string)GetValue(sLiveDescProperty); }
            set { SetValue(sLiveDescProperty, value); }
        }
        public string sPopularity
        {
            get { return (string)GetValue(sPopularityProperty); }
            set { SetValue(sPopularityProperty, value); }
        }
        public SolidColorBrush CardBackground
        {
            get { return (SolidColorBrush)GetValue(CardBackgroundProperty); }
            set { SetValue(CardBackgroundProperty, value); }
        }
        public SolidColorBrush CardHoverBackground
        {
            get { return (SolidColorBrush)GetValue(CardHoverBackgroundProperty); }
            set { SetValue(CardHoverBackgroundProperty, value); }
        }
        public BitmapImage TVCorner
        {
            get { return (BitmapImage)GetValue(TVCornerProperty); }
            set { SetValue(TVCornerProperty, value); }
        }
        public SolidColorBrush CardShadow
        {
            get { return (SolidColorBrush)GetValue(CardShadowProperty); }
            set { SetValue(CardShadowProperty, value); }
        }
        public SolidColorBrush DescriptionForeground
        {
            get { return (SolidColorBrush)GetValue(DescriptionForegroundProperty); }
            set { SetValue(DescriptionForegroundProperty, value); }
        }
    }
}
