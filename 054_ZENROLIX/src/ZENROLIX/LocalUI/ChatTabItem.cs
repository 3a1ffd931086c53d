/*
 * RadioButton subclass that carries per-tab display values as dependency properties: two ints,
 * four strings, an image, a bool and three Visibility values, all settable from styles, bindings
 * or code. Deriving from RadioButton gives IsChecked and group behaviour, so checking one tab
 * unchecks the others in the same group. The static constructor makes WPF look up the default
 * style by ChatTabItem instead of RadioButton, so a theme style keyed on this type applies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZENROLIX.LocalUI
{
    public class ChatTabItem : RadioButton
    {
        static ChatTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatTabItem), new FrameworkPropertyMetadata(typeof(ChatTabItem)));
        }

        /// <summary>
        /// Default metadata of 0, so an unset tab reads zero instead of needing to be initialised.
        /// </summary>
        public static readonly DependencyProperty iNewMsgCountProperty =
            DependencyProperty.Register("iNewMsgCount", typeof(int), typeof(ChatTabItem), new PropertyMetadata(0));

        public int iNewMsgCount
        {
            get { return (int)GetValue(iNewMsgCountProperty); }
            set { SetValue(iNewMsgCountProperty, value); }
        }

        /// <summary>
        /// Like Msg and MsgTime below, defaults to an empty string rather than null, so string
        /// bindings and comparisons see "" on a fresh tab.
        /// </summary>
        public static readonly DependencyProperty sTitleProperty =
            DependencyProperty.Register("sTitle", typeof(string), typeof(ChatTabItem), new PropertyMetadata(""));

        public string sTitle
        {
            get { return (string)GetValue(sTitleProperty); }
            set { SetValue(sTitleProperty, value); }
        }

        /// <summary>
        /// No metadata, so the image reads null until set.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ChatTabItem));

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty MsgProperty =
            DependencyProperty.Register("Msg", typeof(string), typeof(ChatTabItem), new PropertyMetadata(""));

        public string Msg
        {
            get { return (string)GetValue(MsgProperty); }
            set { SetValue(MsgProperty, value); }
        }

        public static readonly DependencyProperty MsgTimeProperty =
            DependencyProperty.Register("MsgTime", typeof(string), typeof(ChatTabItem), new PropertyMetadata(""));

        public string MsgTime
        {
            get { return (string)GetValue(MsgTimeProperty); }
            set { SetValue(MsgTimeProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so an int property like this reads 0 until it is set.
        /// </summary>
        public static readonly DependencyProperty iNotifySwitchProperty =
            DependencyProperty.Register("iNotifySwitch", typeof(int), typeof(ChatTabItem));

        public int iNotifySwitch
        {
            get { return (int)GetValue(iNotifySwitchProperty); }
            set { SetValue(iNotifySwitchProperty, value); }
        }

        /// <summary>
        /// Reads false until set, since a bool dependency property registered without metadata
        /// takes the type's default.
        /// </summary>
        public static readonly DependencyProperty bResendProperty =
            DependencyProperty.Register("bResend", typeof(bool), typeof(ChatTabItem));

        public bool bResend
        {
            get { return (bool)GetValue(bResendProperty); }
            set { SetValue(bResendProperty, value); }
        }

        /// <summary>
        /// Without metadata these three Visibility properties default to Visible, the enum's zero
        /// member, so each shows until code or a binding sets Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty visiNewMsgProperty =
            DependencyProperty.Register("visiNewMsg", typeof(Visibility), typeof(ChatTabItem));

        public Visibility visiNewMsg
        {
            get { return (Visibility)GetValue(visiNewMsgProperty); }
            set { SetValue(visiNewMsgProperty, value); }
        }

        public static readonly DependencyProperty visiNewMsgRedDotProperty =
            DependencyProperty.Register("visiNewMsgRedDot", typeof(Visibility), typeof(ChatTabItem));

        public Visibility visiNewMsgRedDot
        {
            get { return (Visibility)GetValue(visiNewMsgRedDotProperty); }
            set { SetValue(visiNewMsgRedDotProperty, value); }
        }

        public static readonly DependencyProperty visiMsgNumNoticeProperty =
            DependencyProperty.Register("visiMsgNumNotice", typeof(Visibility), typeof(ChatTabItem));

        public Visibility visiMsgNumNotice
        {
            get { return (Visibility)GetValue(visiMsgNumNoticeProperty); }
            set { SetValue(visiMsgNumNoticeProperty, value); }
        }
    }
}
