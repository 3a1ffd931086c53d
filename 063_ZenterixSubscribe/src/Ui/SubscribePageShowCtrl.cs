/*
 * Subscription card as a Button: nine dependency properties hold an entry's icon, texts, two
 * visibility switches, a margin and a live flag, so a style's template can bind them and bindings
 * can set them. The static constructor registers every property and points the default style at a
 * style keyed on this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Subscribe.Ui
{
    public class SubscribePageShowCtrl : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty sNickProperty;
        public static readonly DependencyProperty sLiveDescProperty;
        public static readonly DependencyProperty sGameNameProperty;
        public static readonly DependencyProperty sCountProperty;
        public static readonly DependencyProperty LiveDesvVisbleProperty;
        public static readonly DependencyProperty LiveTipVisbleProperty;
        public static readonly DependencyProperty GridMarginProperty;
        public static readonly DependencyProperty IsLivingProperty;

        /// <summary>
        /// Registered without metadata, so the defaults are type defaults: null for the icon and
        /// strings, Visible for both Visibility properties, a zero Thickness and false. Every
        /// registered name must match its wrapper property, or XAML and bindings won't find it.
        /// </summary>
        static SubscribePageShowCtrl()
        {
            SubscribePageShowCtrl.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.sLiveDescProperty = DependencyProperty.Register("sLiveDesc", typeof(string), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.sGameNameProperty = DependencyProperty.Register("sGameName", typeof(string), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.sCountProperty = DependencyProperty.Register("sCount", typeof(string), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.LiveDesvVisbleProperty = DependencyProperty.Register("LiveDesvVisble", typeof(Visibility), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.LiveTipVisbleProperty = DependencyProperty.Register("LiveTipVisble", typeof(Visibility), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.GridMarginProperty = DependencyProperty.Register("GridMargin", typeof(Thickness), typeof(SubscribePageShowCtrl));
            SubscribePageShowCtrl.IsLivingProperty = DependencyProperty.Register("IsLiving", typeof(bool), typeof(SubscribePageShowCtrl));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePageShowCtrl), new FrameworkPropertyMetadata(typeof(SubscribePageShowCtrl))); 
           
        }

        /// <summary>
        /// WPF bindings and styles call GetValue and SetValue directly, so any logic added to these
        /// wrappers would not run for them.
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                return (ImageSource)GetValue(IconProperty);
            }
            set
            {
                SetValue(IconProperty, value);
            }
        }

        public string sNick
        {
            get 
            { 
                return (string)GetValue(sNickProperty); 
            }
            set
            {
                SetValue(sNickProperty, value);
            }
        }

        public string sLiveDesc
        {
            get
            {
                return (string)GetValue(sLiveDescProperty);
            }
            set
            {
                SetValue(sLiveDescProperty, value);
            }
        }

        public string sGameName
        {
            get
            {
                return (string)GetValue(sGameNameProperty);
            }
            set
            {
                SetValue(sGameNameProperty, value);
            }
        }

        public string sCount
        {
            get
            {
                return (string)GetValue(sCountProperty);
            }
            set
            {
                SetValue(sCountProperty, value);
            }
        }

        /// <summary>
        /// The default value is Visible, so this part shows until something hides it.
        /// </summary>
        public Visibility LiveDesvVisble
        {
            get
            {
                return (Visibility)GetValue(LiveDesvVisbleProperty);
            }
            set
            {
                SetValue(LiveDesvVisbleProperty, value);
            }
        }
        public Visibility LiveTipVisble
        {
            get
            {
                return (Visibility)GetValue(LiveTipVisbleProperty);
            }
            set
            {
                SetValue(LiveTipVisbleProperty, value);
            }
        }
        /// <summary>
        /// Zero on every side unless set.
        /// </summary>
        public Thickness GridMargin
        {
            get
            {
                return (Thickness)GetValue(GridMarginProperty);
            }
            set
            {
                SetValue(GridMarginProperty, value);
            }
        }
        public bool IsLiving
        {
            get
            {
                return (bool)GetValue(IsLivingProperty);
            }
            set
            {
                SetValue(IsLivingProperty, value);
            }
        }
    }
}
