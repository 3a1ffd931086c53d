using System.Windows;

namespace BelvaTra.UI.Controls.Skins
{
    /// <summary>
    /// Resources of the dark skin, placed in a view's resources under its own key.
    /// </summary>
    public class DarkTheme : ResourceDictionary
    {
    }
}
