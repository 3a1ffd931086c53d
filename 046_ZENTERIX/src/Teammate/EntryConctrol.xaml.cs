using System.Windows.Controls;
using Zenterix.Teammate.ViewModel;

namespace Zenterix.Teammate
{
    /// <summary>
    /// The entry the component places in its host: one button that opens the team room window.
    /// </summary>
    public partial class EntryConctrol : UserControl
    {
        public EntryConctrol()
        {
            this.DataContext = TeammateViewModel.Instance();
            InitializeComponent();
        }
    }
}
