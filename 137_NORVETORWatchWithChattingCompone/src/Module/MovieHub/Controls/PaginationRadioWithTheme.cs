/*
 * Subclass of PaginationRadio whose static constructor points DefaultStyleKey at its own type, so
 * WPF looks up a theme style keyed by PaginationRadioWithTheme instead of the base style.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.MovieHub.Controls
{
    using BelvaTra.UI.Controls.Pages;
    using System.Windows;


    public class PaginationRadioWithTheme : PaginationRadio
    {
        static PaginationRadioWithTheme()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadioWithTheme),
                new FrameworkPropertyMetadata(typeof(PaginationRadioWithTheme)));
        }
    }
}
