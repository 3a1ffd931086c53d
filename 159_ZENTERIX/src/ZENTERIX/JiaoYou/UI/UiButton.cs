namespace Zenterix.JiaoYou.UI
{
    // The room module's button under the name the room's XAML gives it.
    public class UiButton : Zenterix.JiaoYou.Module.UI.UiButton
    {
    }
}
