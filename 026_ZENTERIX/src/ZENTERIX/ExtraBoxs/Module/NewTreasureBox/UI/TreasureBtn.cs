using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox.UI
{
    /// <summary>
    /// The treasure box entrance button; the view opens the box's popup on its Click.
    /// </summary>
    public class TreasureBtn : Button
    {
    }
}
