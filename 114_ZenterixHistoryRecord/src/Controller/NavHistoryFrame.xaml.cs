using System.Windows.Controls;
using Zenterix.HistoryRecord.ViewModel;

namespace Zenterix.HistoryRecord.Controller
{
    /// <summary>
    /// The nav bar's history panel (025 hosts it through Impl.CreateNavHistoryFrame): the last
    /// rooms watched, each reopening its room, and the way to the whole history page.
    /// </summary>
    public partial class NavHistoryFrame : UserControl
    {
        public NavHistoryFrame()
        {
            InitializeComponent();
            DataContext = NavVM.Instance();
        }
    }
}
