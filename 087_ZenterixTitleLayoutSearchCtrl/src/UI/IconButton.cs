namespace Zenterix.TitleLayout.SearchCtrl.UI
{
    // The library's image button under the name the search box's XAML gives it.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }
}
