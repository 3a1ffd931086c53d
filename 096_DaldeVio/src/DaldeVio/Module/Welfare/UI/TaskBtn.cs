/*
 * Button with a bindable string BtnName, default null, whose default style is looked up by the
 * TaskBtn type rather than by Button's.
 */
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Module.Welfare.UI;

public class TaskBtn : Button
{
    public static readonly DependencyProperty BtnNameProperty;

    static TaskBtn()
    {
        BtnNameProperty = DependencyProperty.Register(nameof(BtnName), typeof(string), typeof(TaskBtn));
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TaskBtn), new FrameworkPropertyMetadata(typeof(TaskBtn)));
    }

    public string BtnName
    {
        get => (string)GetValue(BtnNameProperty);
        set => SetValue(BtnNameProperty, value);
    }
}
