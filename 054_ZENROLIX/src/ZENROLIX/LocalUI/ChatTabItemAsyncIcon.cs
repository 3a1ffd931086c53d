/*
 * RadioButton subclass with the same dependency properties, types and defaults as ChatTabItem, but
 * registered on its own type, so its property identifiers and default style key are separate from
 * ChatTabItem's and a style for one does not apply to the other. Checking one item unchecks the
 * others in its group, as with any RadioButton. The static constructor redirects WPF's default
 * style lookup from RadioButton to ChatTabItemAsyncIcon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;            

namespace ZENROLIX.LocalUI
{
    public class ChatTabItemAsyncIcon : RadioButton
    {
        static ChatTabItemAsyncIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatTabItemAsyncIcon), new FrameworkPropertyMetadata(typeof(ChatTabItemAsyncIcon)));
        }

        /// <summary>
        /// Metadata default of 0, so a new item reads zero without any setup.
        /// </summary>
        public static readonly DependencyProperty iNewMsgCountProperty =
            DependencyProperty.Register("iNewMsgCount", typeof(int), typeof(ChatTabItemAsyncIcon), new PropertyMetadata(0));

        public int iNewMsgCount
        {
            get { return (int)GetValue(iNewMsgCountProperty); }
            set { SetValue(iNewMsgCountProperty, value); }
        }

        /// <summary>
        /// Defaults to an empty string, as do Msg and MsgTime, so these read "" instead of null
        /// before being set.
        /// </summary>
        public static readonly DependencyProperty sTitleProperty =
            DependencyProperty.Register("sTitle", typeof(string), typeof(ChatTabItemAsyncIcon), new PropertyMetadata(""));

        public string sTitle
        {
            get { return (string)GetValue(sTitleProperty); }
            set { SetValue(sTitleProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so Icon reads null until a value is set.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(ChatTabItemAsyncIcon));

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty MsgProperty =
            DependencyProperty.Register("Msg", typeof(string), typeof(ChatTabItemAsyncIcon), new PropertyMetadata(""));

        public string Msg
        {
            get { return (string)GetValue(MsgProperty); }
            set { SetValue(MsgProperty, value); }
        }

        public static readonly DependencyProperty MsgTimeProperty =
            DependencyProperty.Register("MsgTime", typeof(string), typeof(ChatTabItemAsyncIcon), new PropertyMetadata(""));

        public string MsgTime
        {
            get { return (string)GetValue(MsgTimeProperty); }
            set { SetValue(MsgTimeProperty, value); }
        }

        /// <summary>
        /// No metadata, so the int reads 0 until assigned.
        /// </summary>
        public static readonly DependencyProperty iNotifySwitchProperty =
            DependencyProperty.Register("iNotifySwitch", typeof(int), typeof(ChatTabItemAsyncIcon));

        public int iNotifySwitch
        {
            get { return (int)GetValue(iNotifySwitchProperty); }
            set { SetValue(iNotifySwitchProperty, value); }
        }

        /// <summary>
        /// A bool dependency property registered without metadata reads false until set.
        /// </summary>
        public static readonly DependencyProperty bResendProperty =
            DependencyProperty.Register("bResend", typeof(bool), typeof(ChatTabItemAsyncIcon));

        public bool bResend
        {
            get { return (bool)GetValue(bResendProperty); }
            set { SetValue(bResendProperty, value); }
        }

        /// <summary>
        /// These three Visibility properties have no metadata, so each starts as Visible, the zero
        /// member of the enum, and shows until set to Hidden or Collapsed.
        /// </summary>
        public static readonly DependencyProperty visiNewMsgProperty =
            DependencyProperty.Register("visiNewMsg", typeof(Visibility), typeof(ChatTabItemAsyncIcon));

        public Visibility visiNewMsg
        {
            get { return (Visibility)GetValue(visiNewMsgProperty); }
            set { SetValue(visiNewMsgProperty, value); }
        }

        public static readonly DependencyProperty visiNewMsgRedDotProperty =
            DependencyProperty.Register("visiNewMsgRedDot", typeof(Visibility), typeof(ChatTabItemAsyncIcon));

        public Visibility visiNewMsgRedDot
        {
            get { return (Visibility)GetValue(visiNewMsgRedDotProperty); }
            set { SetValue(visiNewMsgRedDotProperty, value); }
        }

        public static readonly DependencyProperty visiMsgNumNoticeProperty =
            DependencyProperty.Register("visiMsgNumNotice", typeof(Visibility), typeof(ChatTabItemAsyncIcon));

        public Visibility visiMsgNumNotice
        {
            get { return (Visibility)GetValue(visiMsgNumNoticeProperty); }
            set { SetValue(visiMsgNumNoticeProperty, value); }
        }
    }
}
