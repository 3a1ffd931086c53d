/*
 * A Button subclass that carries three images, two brushes and a count text for a gift button's
 * template to bind to. The static constructor points the default style key at this type, so WPF
 * looks up a style keyed by GiftIconTextButton instead of using Button's style. Each dependency
 * property is registered without metadata, so its default is null and a change runs no callback.
 * The CLR wrappers only read and write the stored value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenterix.PropertyView.Ui
{
    public class GiftIconTextButton : Button
    {
        /// <summary>
        /// Runs once for the type before first use. Without this override the control would render
        /// with Button's default style, and nothing would show the extra properties.
        /// </summary>
        static GiftIconTextButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GiftIconTextButton),
                                                    new FrameworkPropertyMetadata(typeof(GiftIconTextButton)));
        }

        /// <summary>
        /// Normal, hover and pressed images are three separate properties. No code in this class
        /// switches between them on mouse state.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
          DependencyProperty.Register(
            "Icon",
            typeof(BitmapImage),
            typeof(GiftIconTextButton)
          );
        public static readonly DependencyProperty HoverIconProperty =
              DependencyProperty.Register(
              "HoverIcon",
              typeof(BitmapImage),
              typeof(GiftIconTextButton)
              );
        public static readonly DependencyProperty PushIconProperty =
             DependencyProperty.Register(
             "PushIcon",
             typeof(BitmapImage),
             typeof(GiftIconTextButton)
             );
        /// <summary>
        /// InnerIcon is typed as a SolidColorBrush, not an image, so assigning a BitmapImage fails
        /// the dependency property's type check.
        /// </summary>
        public static readonly DependencyProperty InnerIconProperty =
            DependencyProperty.Register(
            "InnerIcon",
            typeof(SolidColorBrush),
            typeof(GiftIconTextButton)
            );

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register(
            "HoverForeground",
            typeof(SolidColorBrush),
            typeof(GiftIconTextButton)
            );
        /// <summary>
        /// The wrappers cast GetValue directly. Because no default is registered, reading any of
        /// these properties before it is set returns null.
        /// </summary>
        public BitmapImage Icon
        {
            get
            {
                return ((BitmapImage)(base.GetValue(IconProperty)));
            }
            set
            {
                base.SetValue(IconProperty, value);
            }
        }

        public BitmapImage HoverIcon
        {
            get
            {
                return ((BitmapImage)(base.GetValue(HoverIconProperty)));
            }
            set
            {
                base.SetValue(HoverIconProperty, value);
            }
        }

        public BitmapImage PushIcon
        {
            get
            {
                return ((BitmapImage)(base.GetValue(PushIconProperty)));
            }
            set
            {
                base.SetValue(PushIconProperty, value);
            }
        }

        public SolidColorBrush InnerIcon
        {
            get
            {
                return ((SolidColorBrush)(base.GetValue(InnerIconProperty)));
            }
            set
            {
                base.SetValue(InnerIconProperty, value);
            }
        }

        public SolidColorBrush HoverForeground
        {
            get
            {
                return ((SolidColorBrush)(base.GetValue(HoverForegroundProperty)));
            }
            set
            {
                base.SetValue(HoverForegroundProperty, value);
            }
        }

        /// <summary>
        /// ContentCount is a string, not a number, so any text can be shown and no parsing or range
        /// check happens here.
        /// </summary>
        public static readonly DependencyProperty ContentCountProperty =
              DependencyProperty.Register(
              "ContentCount",
              typeof(string),
              typeof(GiftIconTextButton)
              );

        public string ContentCount
        {
            get
            {
                return ((string)(base.GetValue(ContentCountProperty)));
            }
            set
            {
                base.SetValue(ContentCountProperty, value);
            }
        }
    }
}
