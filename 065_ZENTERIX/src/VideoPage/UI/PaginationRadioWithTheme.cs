/*
 * Overrides only the default style key, so WPF styles this PaginationRadio subclass with a theme
 * style keyed to this type.
 */
using System.Windows;
using System.Windows.Controls;
using BelvaTra.UI.Controls.Pages;

namespace Zenterix.VideoPage.UI
{
    public class PaginationRadioWithTheme : PaginationRadio
    {
        static PaginationRadioWithTheme()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadioWithTheme),
                new FrameworkPropertyMetadata(typeof(PaginationRadioWithTheme)));
        }
    }
}
