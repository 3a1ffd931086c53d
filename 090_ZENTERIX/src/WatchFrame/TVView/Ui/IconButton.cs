namespace Zenterix.WatchFrame.TVView.Ui
{
    // The library's image button under the name the pane's XAML gives it.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }
}
