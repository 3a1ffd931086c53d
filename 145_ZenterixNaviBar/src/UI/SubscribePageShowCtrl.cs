/*
 * Button with no logic of its own: it exposes values for its default template to bind, namely an
 * icon, nick, live description, game name, count, two visibility switches, a grid margin and a
 * live flag. The static constructor points WPF at the style keyed by this type. None of the
 * properties has a change callback, so what the control shows depends entirely on that template.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.NaviBar.UI
{
    public class SubscribePageShowCtrl : Button
    {
        #region 属性列表
        /// <summary>
        /// Reference-type properties here, such as Icon and the strings, start as null when nothing
        /// assigns them.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sLiveDescProperty =
            DependencyProperty.Register("sLiveDesc", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sGameNameProperty =
            DependencyProperty.Register("sGameName", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        /// <summary>
        /// A string, so the count arrives already formatted.
        /// </summary>
        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        /// <summary>
        /// The value-type default applies: both visibilities start as Visible, so whatever the
        /// template binds to them shows until they are set to Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty LiveDesvVisbleProperty =
            DependencyProperty.Register("LiveDesvVisble", typeof(Visibility), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty LiveTipVisbleProperty =
            DependencyProperty.Register("LiveTipVisble", typeof(Visibility), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        /// <summary>
        /// Starts as a Thickness of zero on all four sides.
        /// </summary>
        public static readonly DependencyProperty GridMarginProperty =
            DependencyProperty.Register("GridMargin", typeof(Thickness), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        /// <summary>
        /// Starts as false.
        /// </summary>
        public static readonly DependencyProperty IsLivingProperty =
            DependencyProperty.Register("IsLiving", typeof(bool), typeof(SubscribePageShowCtrl), new PropertyMetadata());

        #endregion
        /// <summary>
        /// Without this override the control would render with the plain Button style instead of
        /// its own template.
        /// </summary>
        static SubscribePageShowCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePageShowCtrl),
              new FrameworkPropertyMetadata(typeof(SubscribePageShowCtrl)));
        }


        #region 属性定义

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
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

        public string sGameName
        {
            get { return (string)GetValue(sGameNameProperty); }
            set { SetValue(sGameNameProperty, value); }
        }

        public string sCount
        {
            get { return (string)GetValue(sCountProperty); }
            set { SetValue(sCountProperty, value); }
        }

        /// <summary>
        /// The two visibility settings are independent; nothing here keeps them consistent with
        /// IsLiving.
        /// </summary>
        public Visibility LiveDesvVisble
        {
            get { return (Visibility)GetValue(LiveDesvVisbleProperty); }
            set { SetValue(LiveDesvVisbleProperty, value); }
        }

        public Visibility LiveTipVisble
        {
            get { return (Visibility)GetValue(LiveTipVisbleProperty); }
            set { SetValue(LiveTipVisbleProperty, value); }
        }

        public Thickness GridMargin
        {
            get { return (Thickness)GetValue(GridMarginProperty); }
            set { SetValue(GridMarginProperty, value); }
        }

        public bool IsLiving
        {
            get { return (bool)GetValue(IsLivingProperty); }
            set { SetValue(IsLivingProperty, value); }
        }


        #endregion
    }
}
