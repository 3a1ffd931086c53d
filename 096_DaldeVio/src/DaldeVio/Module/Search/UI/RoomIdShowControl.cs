/*
 * Button with its own default style key and an IfLiving dependency property of type Visibility.
 * The property is registered without metadata, so it starts as Visible, the enum's default value,
 * until it is set or bound.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.Search.UI
{
    public class RoomIdShowControl : Button
    {
        public static readonly DependencyProperty IfLivingProperty;

        static RoomIdShowControl()
        {
            IfLivingProperty = DependencyProperty.Register("IfLiving", typeof(Visibility), typeof(RoomIdShowControl));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RoomIdShowControl), new FrameworkPropertyMetadata(typeof(RoomIdShowControl)));

        }

        public Visibility IfLiving
        {
            get
            {
                return (Visibility)GetValue(IfLivingProperty);
            }

            set
            {
                SetValue(IfLivingProperty, value);
            }
        }

    }
}
