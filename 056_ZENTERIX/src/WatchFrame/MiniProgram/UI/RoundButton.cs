/*
 * A button whose corner radius is a dependency property for its template to bind to. Its own
 * default style is selected by the static constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    /// <summary>
    /// 圆角按钮
    /// </summary>
    public class RoundButton : Button
    {
        /// <summary>
        /// BorderRadius的依赖属性
        /// </summary>
        public static readonly DependencyProperty BorderRadiusProperty = DependencyProperty.Register("BorderRadius", typeof(CornerRadius), typeof(RoundButton), new PropertyMetadata(new CornerRadius()));


        /// <summary>
        /// 初始化<see cref="RoundButton"/>构造函数。
        /// </summary>
        static RoundButton()
        {
            //获取依赖属性的元数据的时候，获取到的是其真正类型的原数据（不会获取到附属类（基类的）原数据）
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RoundButton), new FrameworkPropertyMetadata(typeof(RoundButton)));
        }

        /// <summary>
        /// 圆角数值
        /// </summary>
        public CornerRadius BorderRadius
        {
            // The default is a zero `CornerRadius`, so an unset button has square corners.
            get { return (CornerRadius)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }
    }
}
