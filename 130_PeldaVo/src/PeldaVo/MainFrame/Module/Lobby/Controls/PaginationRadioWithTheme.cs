/*
 * A pagination radio whose only change is to take its default style from a theme entry keyed to
 * this type.
 */
using BelvaTra.UI.Controls.Pages;
using System.Windows;

namespace PeldaVo.MainFrame.Module.Lobby.Controls
{
    public class PaginationRadioWithTheme : PaginationRadio
    {      
        static PaginationRadioWithTheme()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaginationRadioWithTheme), new FrameworkPropertyMetadata(typeof(PaginationRadioWithTheme)));
        }
    }
}
