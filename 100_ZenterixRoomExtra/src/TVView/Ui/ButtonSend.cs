/*
 * Button subclass that adds a bindable corner radius and points WPF to a default style keyed by
 * its own type instead of Button's, so its template decides how the radius is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;

namespace Zenterix.RoomExtra.TVView.Ui
{
    public class ButtonSend : Button
    {
        public static readonly DependencyProperty TheCornerRadiusProperty = DependencyProperty.Register("TheCornerRadius", typeof(CornerRadius), typeof(ButtonSend));

        public CornerRadius TheCornerRadius
        {
            get { return (CornerRadius)GetValue(TheCornerRadiusProperty); }
            set { SetValue(TheCornerRadiusProperty, value); }
        }


        static ButtonSend()
        {
            //此处设置自定义控件的所依赖的Style类型，​From ButtonSend.cs
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonSend), new FrameworkPropertyMetadata(typeof(ButtonSend)));
        }
    }

}
