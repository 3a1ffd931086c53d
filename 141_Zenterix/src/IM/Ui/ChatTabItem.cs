/*
 * A RadioButton subclass holding a title, an icon, a message text and time, a new-message count,
 * an iNotifySwitch number, a bResend flag and a visibility for a new-message marker. Because it is
 * a RadioButton, checking one item in a group unchecks the others, which gives single selection.
 * Every value lives in a dependency property that a style keyed by this type can bind to. The
 * class has no logic linking the values, so callers must keep iNewMsgCount and visiNewMsg
 * consistent themselves.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace Zenterix.IM.Ui
{
    public class ChatTabItem : RadioButton
    {
        public static readonly DependencyProperty iNewMsgCountProperty;
        public static readonly DependencyProperty sTitleProperty;
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty MsgProperty;
        public static readonly DependencyProperty MsgTimeProperty;
        public static readonly DependencyProperty iNotifySwitchProperty;
        public static readonly DependencyProperty bResendProperty;

        // Using a DependencyProperty as the backing store for visiNewMsg.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty visiNewMsgProperty;

        static ChatTabItem()
        {
            // The default is a boxed int 0, which matches the registered type; a default of
            // another numeric type such as 0L would make Register throw, and the getter's (int)
            // cast relies on the stored value being an int.
            ChatTabItem.iNewMsgCountProperty = DependencyProperty.Register("iNewMsgCount", typeof (int),
                                                                            typeof (ChatTabItem),
                                                                            new PropertyMetadata(0));
            // sTitle, Msg and MsgTime get an explicit string default, so their getters do not
            // return null before a value is set.
            ChatTabItem.sTitleProperty = DependencyProperty.Register("sTitle", typeof (string), typeof (ChatTabItem),
                                                                      new PropertyMetadata(""));
            ChatTabItem.IconProperty = DependencyProperty.Register("Icon", typeof (ImageSource),
                                                                    typeof (ChatTabItem));
            ChatTabItem.MsgProperty = DependencyProperty.Register("Msg", typeof (string), typeof (ChatTabItem),
                                                                   new PropertyMetadata(""));
            ChatTabItem.MsgTimeProperty = DependencyProperty.Register("MsgTime", typeof (string), typeof (ChatTabItem),
                                                                       new PropertyMetadata(""));
            // Without metadata, iNotifySwitch starts at 0 and bResend starts at false, the default
            // values of their types.
            ChatTabItem.iNotifySwitchProperty = DependencyProperty.Register("iNotifySwitch", typeof (int),
                                                                             typeof (ChatTabItem));
            ChatTabItem.bResendProperty = DependencyProperty.Register("bResend", typeof (bool), typeof (ChatTabItem));
            // No metadata is given, so visiNewMsg starts as Visibility.Visible, the enum's zero
            // value; it stays Visible even while iNewMsgCount is 0, until something sets Hidden or
            // Collapsed.
            ChatTabItem.visiNewMsgProperty = DependencyProperty.Register("visiNewMsg", typeof (Visibility),
                                                                          typeof (ChatTabItem));
            // Replaces the standard RadioButton look with whatever style is keyed by ChatTabItem.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (ChatTabItem),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (ChatTabItem)));
        }

        /// <summary>
        /// The wrapper does no validation, so a negative count is stored exactly as given.
        /// </summary>
        public int iNewMsgCount
        {
            get { return (int) base.GetValue(iNewMsgCountProperty); }
            set { base.SetValue(iNewMsgCountProperty, value); }
        }

        public string sTitle
        {
            get { return (string) base.GetValue(sTitleProperty); }
            set { base.SetValue(sTitleProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource) base.GetValue(IconProperty); }
            set { base.SetValue(IconProperty, value); }
        }

        public string Msg
        {
            get { return (string) base.GetValue(MsgProperty); }
            set { base.SetValue(MsgProperty, value); }
        }

        public string MsgTime
        {
            get { return (string) base.GetValue(MsgTimeProperty); }
            set { base.SetValue(MsgTimeProperty, value); }
        }

        public int iNotifySwitch
        {
            get { return (int) base.GetValue(iNotifySwitchProperty); }
            set { base.SetValue(iNotifySwitchProperty, value); }
        }

        public bool bResend
        {
            get { return (bool) base.GetValue(bResendProperty); }
            set { base.SetValue(bResendProperty, value); }
        }

        public Visibility visiNewMsg
        {
            get { return (Visibility) base.GetValue(visiNewMsgProperty); }
            set { base.SetValue(visiNewMsgProperty, value); }
        }
    }
}
