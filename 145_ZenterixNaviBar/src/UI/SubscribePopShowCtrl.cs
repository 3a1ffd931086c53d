/*
 * Smaller display button with only an icon, nick, game name and count for its template to bind. It
 * adds no event handling, so clicks behave as they do for any Button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.NaviBar.UI
{
    public class SubscribePopShowCtrl : Button
    {
        #region 属性列表
        /// <summary>
        /// Icon is null until assigned, and nothing here substitutes a default image.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(SubscribePopShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sNickProperty =
            DependencyProperty.Register("sNick", typeof(string), typeof(SubscribePopShowCtrl), new PropertyMetadata());

        public static readonly DependencyProperty sGameNameProperty =
            DependencyProperty.Register("sGameName", typeof(string), typeof(SubscribePopShowCtrl), new PropertyMetadata());

        /// <summary>
        /// A string, so the caller formats the count before assigning it.
        /// </summary>
        public static readonly DependencyProperty sCountProperty =
            DependencyProperty.Register("sCount", typeof(string), typeof(SubscribePopShowCtrl), new PropertyMetadata());
        #endregion
        /// <summary>
        /// Points WPF at the default style keyed by SubscribePopShowCtrl rather than the Button
        /// style.
        /// </summary>
        static SubscribePopShowCtrl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePopShowCtrl),
              new FrameworkPropertyMetadata(typeof(SubscribePopShowCtrl)));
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



        #endregion
    }
}
