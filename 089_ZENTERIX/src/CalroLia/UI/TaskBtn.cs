/*
 * Button subclass exposing a bindable BtnName string for its template, and styled by its own
 * default style key instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace CalroLia.UI
{
    public class TaskBtn : Button
    {
        public static readonly DependencyProperty BtnNameProperty;

        static TaskBtn()
        {
            BtnNameProperty = DependencyProperty.Register(nameof(BtnName), typeof(string), typeof(TaskBtn));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TaskBtn),
                new FrameworkPropertyMetadata(typeof(TaskBtn)));
        }

        public string BtnName
        {
            get => (string) GetValue(BtnNameProperty);
            set => SetValue(BtnNameProperty, value);
        }
    }
}
