using System.Windows.Controls;

namespace BelvaTra.UILibrary.UI
{
    public class TextRadio : RadioButton
    {
    }
}
