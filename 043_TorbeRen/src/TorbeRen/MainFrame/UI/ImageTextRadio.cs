using System.Windows.Controls;

namespace TorbeRen.MainFrame.UI
{
    /// <summary>
    /// The radio of the setting and feedback choices; the frame uses only what RadioButton has.
    /// </summary>
    public class ImageTextRadio : RadioButton
    {
    }
}
