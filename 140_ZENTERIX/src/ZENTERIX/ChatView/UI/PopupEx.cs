using System.Windows.Controls.Primitives;

namespace Zenterix.ChatView.UI
{
    /// <summary>
    /// The chat's popup (the barrage keyword filter opens in it); the XAML uses only what Popup has.
    /// </summary>
    public class PopupEx : Popup
    {
    }
}
