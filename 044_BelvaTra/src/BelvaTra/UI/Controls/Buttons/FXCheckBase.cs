using System.Windows.Controls.Primitives;

namespace BelvaTra.UI.Controls.Buttons
{
    /// <summary>
    /// Button that stays checked after a click.
    /// </summary>
    public class FXCheckBase : ToggleButton
    {
    }
}
