using System.Windows.Controls;

namespace Zenterix.GameCenter.UI
{
    /// <summary>
    /// A tab of the game hall's title bar; its Tag holds the tab's TabInfo.
    /// </summary>
    public class TabCtrl : Button
    {
    }
}
