using System.Windows.Controls;

namespace Zenterix.CloudGame.Controls
{
    /// <summary>
    /// The toolbar's button that opens the list of game applications.
    /// </summary>
    public class MsgIconButton : Button
    {
    }
}
