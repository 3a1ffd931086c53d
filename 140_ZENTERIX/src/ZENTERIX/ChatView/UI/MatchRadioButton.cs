/*
 * A RadioButton that adds two image properties, Icon and HoverIcon, which its style can show, and
 * takes its look from a style keyed by its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
namespace Zenterix.ChatView.UI
{
    /// <summary>
    /// RadioButton 标准控件
    /// </summary>
    public class MatchRadioButton : RadioButton
    {
        /// <summary>
        /// This registers both properties before any instance exists, and the style-key override
        /// makes WPF apply the style defined for this type instead of the RadioButton one.
        /// </summary>
        static MatchRadioButton()
        {
            //创建附加属性
            MatchRadioButton.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(MatchRadioButton));
            //创建附加属性
            MatchRadioButton.HoverIconProperty = DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(MatchRadioButton));
            //添加自定义控件的主题样式
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchRadioButton), new FrameworkPropertyMetadata(typeof(MatchRadioButton)));
        }

        #region 附加属性注册
        public static readonly DependencyProperty IconProperty;

        public static readonly DependencyProperty HoverIconProperty;
        #endregion
        #region 附加属性

        /// <value> 按键图标 </value>
        public ImageSource Icon
        {
            set { SetValue(IconProperty, value); }
            // Both properties are registered as ImageSource with no default value, so an unset
            // icon reads back as null.
            get { return GetValue(IconProperty) as ImageSource; }
        }
        /// <value> 按键悬停 </value>
        public ImageSource HoverIcon
        {
            set { SetValue(HoverIconProperty, value); }
            get { return GetValue(HoverIconProperty) as ImageSource; }
        }
        #endregion
    }
}
