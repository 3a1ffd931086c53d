using System.Windows.Controls;

namespace Zenterix.Teammate
{
    /// <summary>
    /// Interaction logic for SearchView.xaml
    /// </summary>
    public partial class SearchView : UserControl
    {
        /// <summary>
        /// Code-behind only; all behaviour comes from the XAML bindings.
        /// </summary>
        public SearchView()
        {
            InitializeComponent();
        }
    }
}
