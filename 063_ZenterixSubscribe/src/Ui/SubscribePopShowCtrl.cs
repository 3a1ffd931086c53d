/*
 * Smaller card variant as a Button, with only icon, nickname, game name and count dependency
 * properties for its template to bind. The static constructor registers them and keys the default
 * style to this type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.Subscribe.Ui
{
    public class SubscribePopShowCtrl : Button
    {
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty sNickProperty;
        public static readonly DependencyProperty sGameNameProperty;
        public static readonly DependencyProperty sCountProperty;

        /// <summary>
        /// No metadata is given, so all four properties default to null; each registered name must
        /// match its wrapper.
        /// </summary>
        static SubscribePopShowCtrl()
        {
            SubscribePopShowCtrl.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(SubscribePopShowCtrl));
            SubscribePopShowCtrl.sNickProperty = DependencyProperty.Register("sNick", typeof(string), typeof(SubscribePopShowCtrl));
            SubscribePopShowCtrl.sGameNameProperty = DependencyProperty.Register("sGameName", typeof(string), typeof(SubscribePopShowCtrl));
            SubscribePopShowCtrl.sCountProperty = DependencyProperty.Register("sCount", typeof(string), typeof(SubscribePopShowCtrl));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SubscribePopShowCtrl), new FrameworkPropertyMetadata(typeof(SubscribePopShowCtrl))); 
           
        }

        /// <summary>
        /// Bindings bypass these wrappers and call GetValue and SetValue directly.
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
    }
}
