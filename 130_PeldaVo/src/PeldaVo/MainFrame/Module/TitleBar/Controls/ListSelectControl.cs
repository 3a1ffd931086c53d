using System;
using System.Windows.Controls;

namespace PeldaVo.MainFrame.Module.TitleBar.Controls
{
    /// <summary>
    /// Game picker of the create-room views: raises CodeTextChangeEvent with the text of the picked item.
    /// </summary>
    public class ListSelectControl : ComboBox
    {
        public event EventHandler<string> CodeTextChangeEvent;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            CodeTextChangeEvent?.Invoke(this, SelectedItem?.ToString() ?? "");
        }
    }
}
