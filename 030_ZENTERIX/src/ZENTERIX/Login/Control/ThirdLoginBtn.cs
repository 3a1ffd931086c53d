/*
 * A Button subclass with three bitmap dependency properties for its normal, hover and pushed
 * icons, and a default style key pointing at its own type, so its look comes from a style keyed on
 * ThirdLoginBtn rather than the plain Button style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Zenterix.Login.Control
{
    public class ThirdLoginBtn : Button
    {
      
        /// <summary>
        /// Each property is registered without metadata, so it reads as null until a style, binding
        /// or setter gives it a value.
        /// </summary>
        public static readonly DependencyProperty IconProperty=
               DependencyProperty.Register("Icon", typeof(BitmapImage), typeof(ThirdLoginBtn));

        public static readonly DependencyProperty HovorIconProperty =
                DependencyProperty.Register("HovorIcon", typeof(BitmapImage), typeof(ThirdLoginBtn));

         public static readonly DependencyProperty PushIconProperty=
                DependencyProperty.Register("PushIcon", typeof(BitmapImage), typeof(ThirdLoginBtn));

        static ThirdLoginBtn()
        {
            // Without this override the control keeps Button's default style key and gets the
            // ordinary Button template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ThirdLoginBtn), new FrameworkPropertyMetadata(typeof(ThirdLoginBtn)));
        }
        

        
        public BitmapImage Icon
        {
            get { return (BitmapImage)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
        

        public BitmapImage HovorIcon
        {
            get { return (BitmapImage)GetValue(HovorIconProperty); }
            set { SetValue(HovorIconProperty, value); }
        }


        public BitmapImage PushIcon
        {
            get { return (BitmapImage)GetValue(PushIconProperty); }
            set { SetValue(PushIconProperty, value); }
        }

      
    }
}
