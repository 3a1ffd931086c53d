namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// The page bar under the name this library's callers use: the full one of 077, built here
    /// from its own file, with its template in this library's Generic.xaml.
    /// </summary>
    public class Pagination : Zenterix.Person.LocalUI.Pagination
    {
    }
}
