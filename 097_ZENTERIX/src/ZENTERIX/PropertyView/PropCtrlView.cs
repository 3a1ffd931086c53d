using System.Windows;
using System.Windows.Controls;
using Zenterix.PropertyView.ViewModel;

namespace Zenterix.PropertyView
{
    /// <summary>
    /// The gift bar that 100's ExtraLayout puts in its PropView grid on LoadPropView; DoStart shows it
    /// on entering a room and hides it on leaving.
    /// </summary>
    public class PropCtrlView : UserControl
    {
        public PropCtrlView()
        {
            DataContext = PropertyViewModel.Instance();
        }

        public void DoStart(bool bEnter)
        {
            Visibility = bEnter ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
