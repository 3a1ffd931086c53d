using System.Windows.Controls;

namespace Zenterix.CloudGame.Controls
{
    /// <summary>
    /// One player to pick in the control-select window; its Tag holds the player's uid.
    /// </summary>
    public class TextIconRadio : RadioButton
    {
    }
}
