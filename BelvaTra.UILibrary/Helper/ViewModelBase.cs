namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// The view-model base of BelvaTra.UI under the name this library's callers use.
    /// </summary>
    public class ViewModelBase : BelvaTra.UI.ViewModelBase
    {
    }
}
