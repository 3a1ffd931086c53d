/*
 * A Button subclass with no members of its own. Its static constructor only redirects WPF to a
 * default style keyed by this type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.ViewFrame.HomePage.Ui
{
    public class MatchRecommendTagControl : Button
    {
        static MatchRecommendTagControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MatchRecommendTagControl),
               new FrameworkPropertyMetadata(typeof(MatchRecommendTagControl)));
        }
    }
}
