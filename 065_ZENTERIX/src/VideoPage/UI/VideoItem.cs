/*
 * Defines a Button that carries a video card's display data as dependency properties, so templates
 * and bindings can show it. The data covers cover, duration, sNick, name and play count, plus a
 * collection badge, publish time and tag, each with visibility where relevant. The static
 * constructor points the default style key at this type and loads one play icon shared by all
 * items. Each CLR property is a plain wrapper over GetValue and SetValue.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace Zenterix.VideoPage.UI
{
    public class VideoItem : Button
    {
        /// <summary>
        /// Registered without metadata, so these five string properties default to null and have no
        /// change callbacks.
        /// </summary>
        public static readonly DependencyProperty sVideoCoverProperty =
            DependencyProperty.Register("sVideoCover", typeof(string), typeof(VideoItem));
        public static readonly DependencyProperty sVideoDurationProperty =
            DependencyProperty.Register("sVideoDuration", typeof(string), typeof(VideoItem));
        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(VideoItem));
        public static readonly DependencyProperty sVideoNameProperty =
            DependencyProperty.Register("sVideoName", typeof(string), typeof(VideoItem));
        public static readonly DependencyProperty sPlayCountProperty =
            DependencyProperty.Register("sPlayCount", typeof(string), typeof(VideoItem));
        /// <summary>
        /// Both Visibility properties default to Visible, so the collection badge and the tag show
        /// unless a binding or setter hides them.
        /// </summary>
        public static readonly DependencyProperty CollectionVisibilityProperty =
            DependencyProperty.Register("CollectionVisibility", typeof(Visibility), typeof(VideoItem), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// The remaining string properties get an explicit null default; colour and URL values are
        /// stored as plain strings.
        /// </summary>
        public static readonly DependencyProperty CollectionTypeNameProperty =
            DependencyProperty.Register("CollectionTypeName", typeof(string), typeof(VideoItem), new PropertyMetadata(null));
        public static readonly DependencyProperty CollectionTypeTextColorProperty =
            DependencyProperty.Register("CollectionTypeTextColor", typeof(string), typeof(VideoItem), new PropertyMetadata(null));
        public static readonly DependencyProperty CollectionTypeUrlProperty =
            DependencyProperty.Register("CollectionTypeUrl", typeof(string), typeof(VideoItem), new PropertyMetadata(null));
        public static readonly DependencyProperty CollectionBackImageUrlProperty =
            DependencyProperty.Register("CollectionBackImageUrl", typeof(string), typeof(VideoItem), new PropertyMetadata(null));
        public static readonly DependencyProperty PublishDateTimeProperty =
            DependencyProperty.Register("PublishDateTime", typeof(string), typeof(VideoItem), new PropertyMetadata(null));
        public static readonly DependencyProperty TagVisibilityProperty =
           DependencyProperty.Register("TagVisibility", typeof(Visibility), typeof(VideoItem), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty TagNameProperty =
            DependencyProperty.Register("TagName", typeof(string), typeof(VideoItem), new PropertyMetadata(null));

        /// <summary>
        /// Shared by every item and set once by the static constructor; it stays null if the image
        /// could not be created.
        /// </summary>
        public static BitmapImage g_playaminicon
        {
            get;
            set;
        }
        /// <summary>
        /// Runs once before the type is first used. Overriding the default style key makes WPF look
        /// up a theme style keyed on VideoItem, so the Button theme style is not applied.
        /// </summary>
        static VideoItem()
        {
            //重写依赖属性
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VideoItem), new FrameworkPropertyMetadata(typeof(VideoItem)));
            // Any failure while creating the image is swallowed, so an image error cannot break
            // type initialization; users of g_playaminicon must allow for null.
            try
            {
                // The pack URI resolves inside the Zenterix.VideoPage assembly, not the entry
                // assembly.
                g_playaminicon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.VideoPage;Component/Resources/VideoView/playamin.png", UriKind.Absolute));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Keep these wrappers as bare GetValue/SetValue calls: XAML and bindings set the
        /// dependency property directly and bypass these setters, so logic added here would not run
        /// for them.
        /// </summary>
        public string sVideoCover
        {
            get { return (string)GetValue(sVideoCoverProperty); }
            set { SetValue(sVideoCoverProperty, value); }
        }

        public string sVideoDuration
        {
            get { return (string)GetValue(sVideoDurationProperty); }
            set { SetValue(sVideoDurationProperty, value); }
        }

        public string sNick
        {
            get { return (string)GetValue(sNickProperty); }
            set { SetValue(sNickProperty, value); }
        }

        public string sVideoName
        {
            get { return (string)GetValue(sVideoNameProperty); }
            set { SetValue(sVideoNameProperty, value); }
        }

        public string sPlayCount
        {
            get { return (string)GetValue(sPlayCountProperty); }
            set { SetValue(sPlayCountProperty, value); }
        }

        /// <summary>
        /// The cast relies on the stored value being a Visibility, which registering with
        /// typeof(Visibility) enforces.
        /// </summary>
        public Visibility CollectionVisibility
        {
            get { return (Visibility)GetValue(CollectionVisibilityProperty); }
            set { SetValue(CollectionVisibilityProperty, value); }
        }

        public string CollectionTypeName
        {
            get { return (string)GetValue(CollectionTypeNameProperty); }
            set { SetValue(CollectionTypeNameProperty, value); }
        }

        public string CollectionTypeTextColor
        {
            get { return (string)GetValue(CollectionTypeTextColorProperty); }
            set { SetValue(CollectionTypeTextColorProperty, value); }
        }

        public string CollectionTypeUrl
        {
            get { return (string)GetValue(CollectionTypeUrlProperty); }
            set { SetValue(CollectionTypeUrlProperty, value); }
        }

        public string CollectionBackImageUrl
        {
            get { return (string)GetValue(CollectionBackImageUrlProperty); }
            set { SetValue(CollectionBackImageUrlProperty, value); }
        }

        public string PublishDateTime
        {
            get { return (string)GetValue(PublishDateTimeProperty); }
            set { SetValue(PublishDateTimeProperty, value); }
        }

        public Visibility TagVisibility
        {
            get { return (Visibility)GetValue(TagVisibilityProperty); }
            set { SetValue(TagVisibilityProperty, value); }
        }

        public string TagName
        {
            get { return (string)GetValue(TagNameProperty); }
            set { SetValue(TagNameProperty, value); }
        }
    }
}
