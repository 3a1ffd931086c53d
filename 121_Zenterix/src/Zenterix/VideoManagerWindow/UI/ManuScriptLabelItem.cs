/*
 * A button that holds a label's text and two brushes, one for the text and one named for a delete
 * line, each as a dependency property. It adds no click or drawing logic, so how these values
 * appear depends entirely on the default style keyed to this type in the static constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.VideoManagerWindow.UI
{
    public class ManuScriptLabelItem : Button
    {
        public static readonly DependencyProperty LabelContentProperty = DependencyProperty.Register("LabelContent", typeof(string), typeof(ManuScriptLabelItem));

        public string LabelContent
        {
            get => (string)GetValue(LabelContentProperty);
            set => SetValue(LabelContentProperty, value);
        }

        /// <summary>
        /// No default metadata is given, so an unset brush reads as null rather than inheriting
        /// Foreground.
        /// </summary>
        public static readonly DependencyProperty TxtColorProperty = DependencyProperty.Register("TxtColor", typeof(Brush), typeof(ManuScriptLabelItem));

        public Brush TxtColor
        {
            get => (Brush)GetValue(TxtColorProperty);
            set => SetValue(TxtColorProperty, value);
        }

        public static readonly DependencyProperty DeleteLineColorProperty = DependencyProperty.Register("DeleteLineColor", typeof(Brush), typeof(ManuScriptLabelItem));

        public Brush DeleteLineColor
        {
            get => (Brush)GetValue(DeleteLineColorProperty);
            set => SetValue(DeleteLineColorProperty, value);
        }

        static ManuScriptLabelItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ManuScriptLabelItem), new FrameworkPropertyMetadata(typeof(ManuScriptLabelItem)));
        }
    }
}
