namespace Zenterix.VideoManagerWindow.UI
{
    /// <summary>
    /// Icon-only button; its looks are the UiButton properties.
    /// </summary>
    public class UiIconButton : UiButton
    {
    }
}
