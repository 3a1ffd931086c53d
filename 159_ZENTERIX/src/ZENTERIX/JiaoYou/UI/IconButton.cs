namespace Zenterix.JiaoYou.UI
{
    // The library's button under the name the room's XAML gives it.
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }
}
