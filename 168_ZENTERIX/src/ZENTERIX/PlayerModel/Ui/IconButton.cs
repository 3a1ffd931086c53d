namespace Zenterix.PlayerModel.Ui
{
    // The library's image button under the name the player's XAML gives it (vtoolbar casts its senders to the library's).
    public class IconButton : BelvaTra.UILibrary.UI.IconButton
    {
    }
}
