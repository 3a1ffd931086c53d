using System.Windows.Controls;
using Zenterix.LiveInfoContainer.ViewModel;

namespace Zenterix.RecommendLives
{
    public partial class RecommendView : UserControl
    {
        public RecommendView()
        {
            InitializeComponent();
            this.DataContext = RecommendVM.Instance();
        }
    }
}
