using System.Windows.Controls;

namespace BelvaTra.UI.Controls.Buttons
{
    public class FXCheckBox : CheckBox
    {
    }
}
