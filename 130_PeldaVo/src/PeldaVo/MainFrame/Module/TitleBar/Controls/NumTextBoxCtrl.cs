using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace PeldaVo.MainFrame.Module.TitleBar.Controls
{
    /// <summary>
    /// Text box for the room's member limit: takes digits only.
    /// </summary>
    public class NumTextBoxCtrl : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !e.Text.All(char.IsDigit);
            base.OnPreviewTextInput(e);
        }
    }
}
