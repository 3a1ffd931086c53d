namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// The page bar of BelvaTra.UI under the name this library's callers use.
    /// </summary>
    public class Pagination : BelvaTra.UI.Controls.Pages.Pagination
    {
    }
}
