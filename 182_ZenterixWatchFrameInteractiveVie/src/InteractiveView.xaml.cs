using System.Windows.Controls;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// The room's chat pane: the public messages of ChatViewModel.
    /// </summary>
    public partial class InteractiveView : UserControl
    {
        public InteractiveView()
        {
            InitializeComponent();
            this.DataContext = ChatViewModel.Instance();
        }
    }
}
