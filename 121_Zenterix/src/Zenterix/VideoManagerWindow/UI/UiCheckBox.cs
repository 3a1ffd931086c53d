using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.UI
{
    public class UiCheckBox : CheckBox
    {
    }
}
