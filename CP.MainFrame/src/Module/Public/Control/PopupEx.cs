using System.Windows.Controls.Primitives;

namespace CP.MainFrame.Module.Public.Control
{
    /// <summary>The popup of the title bar's search box.</summary>
    public class PopupEx : Popup
    {
    }
}
