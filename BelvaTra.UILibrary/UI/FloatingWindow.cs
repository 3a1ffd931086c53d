using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    /// <summary>
    /// Area that floats its content over the window it is placed in.
    /// </summary>
    public class FloatingWindow : ContentControl
    {
    }
}
