using System.Windows;
using System.Windows.Media;

namespace BelvaTra.UI.Controls.Buttons
{
    public enum SimulateState
    {
        Normal,
        MouseOver,
        Pressed,
    }

    /// <summary>
    /// 图标按钮: an image (Icon/HoverIcon/SelectIcon) or a path (IconData/MouseOverIconData).
    /// </summary>
    public class FXIconButton : FXButtonBase
    {
        static FXIconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FXIconButton), new FrameworkPropertyMetadata(typeof(FXIconButton)));
        }

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(FXIconButton));
        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public static readonly DependencyProperty HoverIconProperty =
            DependencyProperty.Register("HoverIcon", typeof(ImageSource), typeof(FXIconButton));
        public ImageSource HoverIcon
        {
            get { return (ImageSource)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }

        /// <summary>
        /// Shown while the button is pressed.
        /// </summary>
        public static readonly DependencyProperty SelectIconProperty =
            DependencyProperty.Register("SelectIcon", typeof(ImageSource), typeof(FXIconButton));
        public ImageSource SelectIcon
        {
            get { return (ImageSource)GetValue(SelectIconProperty); }
            set { SetValue(SelectIconProperty, value); }
        }

        public static readonly DependencyProperty IconDataProperty =
            DependencyProperty.Register("IconData", typeof(Geometry), typeof(FXIconButton));
        public Geometry IconData
        {
            get { return (Geometry)GetValue(IconDataProperty); }
            set { SetValue(IconDataProperty, value); }
        }

        public static readonly DependencyProperty MouseOverIconDataProperty =
            DependencyProperty.Register("MouseOverIconData", typeof(Geometry), typeof(FXIconButton));
        public Geometry MouseOverIconData
        {
            get { return (Geometry)GetValue(MouseOverIconDataProperty); }
            set { SetValue(MouseOverIconDataProperty, value); }
        }

        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register("IconWidth", typeof(double), typeof(FXIconButton), new PropertyMetadata(double.NaN));
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register("IconHeight", typeof(double), typeof(FXIconButton), new PropertyMetadata(double.NaN));
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        /// <summary>
        /// Forces the look of a state without the mouse being there.
        /// </summary>
        public static readonly DependencyProperty SimulateStateProperty =
            DependencyProperty.Register("SimulateState", typeof(SimulateState), typeof(FXIconButton));
        public SimulateState SimulateState
        {
            get { return (SimulateState)GetValue(SimulateStateProperty); }
            set { SetValue(SimulateStateProperty, value); }
        }

        /// <summary>
        /// Thickness of the inner border of the template.
        /// </summary>
        public static readonly DependencyProperty BorderThickness2Property =
            DependencyProperty.Register("BorderThickness2", typeof(Thickness), typeof(FXIconButton));
        public Thickness BorderThickness2
        {
            get { return (Thickness)GetValue(BorderThickness2Property); }
            set { SetValue(BorderThickness2Property, value); }
        }
    }
}
