namespace Zenterix.VideoPage.UI
{
    /// <summary>
    /// The page bar of the video list: the shared one of BelvaTra.UILibrary, with its template.
    /// </summary>
    public class PaginationWithTheme : BelvaTra.UILibrary.UI.Pagination
    {
    }
}
