using System.Windows;
using System.Windows.Controls;
using Zenterix.PKPanel.ViewModel;

namespace Zenterix.PKPanel.UI
{
    /// <summary>
    /// The PK panel a room window places: PKViewModel puts its shared PKControl into PKBar and
    /// asks the team PK state the first time the panel is shown.
    /// </summary>
    public class PKPanelCtrl : UserControl
    {
        public Grid PKBar { get; } = new Grid();

        public PKPanelCtrl()
        {
            Content = PKBar;
            DataContext = PKViewModel.Instance();
            PKViewModel.Instance().pkPanelCtrl = this;
            IsVisibleChanged += (s, e) => PKViewModel.Instance().PKPanelVisibleStateChanged((bool)e.NewValue);
        }
    }
}
