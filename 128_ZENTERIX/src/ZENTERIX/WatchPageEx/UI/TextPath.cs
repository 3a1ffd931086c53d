using System.Windows.Controls;

namespace Zenterix.WatchPageEx.UI
{
    /// <summary>
    /// A line of the barrage hint; the hint measures its Text to size itself.
    /// </summary>
    public class TextPath : TextBlock
    {
    }
}
