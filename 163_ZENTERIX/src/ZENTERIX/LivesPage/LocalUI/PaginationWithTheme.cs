namespace Zenterix.LivesPage.LocalUI
{
    /// <summary>
    /// The page bar of the live list: the shared one of BelvaTra.UILibrary, with its template.
    /// </summary>
    public class PaginationWithTheme : BelvaTra.UILibrary.UI.Pagination
    {
    }
}
