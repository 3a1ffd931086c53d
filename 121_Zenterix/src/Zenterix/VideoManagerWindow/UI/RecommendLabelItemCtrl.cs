/*
 * A button with one extra string, LabelContent, held as a dependency property. Its default style
 * is keyed to this type, so that style decides how the text is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.UI
{
    public class RecommendLabelItemCtrl : Button
    {
        /// <summary>
        /// Registered without metadata, so unset text reads as null.
        /// </summary>
        public static readonly DependencyProperty LabelContentProperty = DependencyProperty.Register("LabelContent", typeof(string), typeof(RecommendLabelItemCtrl));

        public string LabelContent
        {
            get => (string)GetValue(LabelContentProperty);
            set => SetValue(LabelContentProperty, value);
        }

        static RecommendLabelItemCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RecommendLabelItemCtrl), new FrameworkPropertyMetadata(typeof(RecommendLabelItemCtrl)));
        }
    }
}
