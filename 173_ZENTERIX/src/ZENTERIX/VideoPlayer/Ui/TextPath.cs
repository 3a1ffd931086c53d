using System.Windows.Controls;

namespace Zenterix.VideoPlayer.Ui
{
    /// <summary>
    /// A piece of the barrage hint's line; the hint measures and shows its Text.
    /// </summary>
    public class TextPath : TextBlock
    {
    }
}
