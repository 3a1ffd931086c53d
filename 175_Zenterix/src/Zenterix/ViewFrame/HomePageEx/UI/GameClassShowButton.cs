/*
 * A WPF button that exposes an icon image and a name as dependency properties, so a control
 * template can bind to them. The static constructor makes the control look up a default style
 * keyed by its own type instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.ViewFrame.HomePageEx.UI
{
    /// <summary>
    /// 类型搜索按钮
    /// </summary>
    public class GameClassShowButton : Button
    {
        public static readonly DependencyProperty GameIconProperty =
            DependencyProperty.Register("GameIcon", typeof(ImageSource), typeof(GameClassShowButton));

        public ImageSource GameIcon
        {
            get { return (ImageSource)GetValue(GameIconProperty); }
            set { SetValue(GameIconProperty, value); }
        }

        public static readonly DependencyProperty GameNameProperty =
            DependencyProperty.Register("GameName", typeof(string), typeof(GameClassShowButton));

        public string GameName
        {
            get { return (string)GetValue(GameNameProperty); }
            set { SetValue(GameNameProperty, value); }
        }

        /// <summary>
        /// Without this override the button would be drawn with the plain Button style and would
        /// ignore GameIcon and GameName.
        /// </summary>
        static GameClassShowButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GameClassShowButton), new FrameworkPropertyMetadata(typeof(GameClassShowButton)));
        }
    }
}
