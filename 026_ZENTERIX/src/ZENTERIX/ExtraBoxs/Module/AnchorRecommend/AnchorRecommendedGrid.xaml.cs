/*
 * A user control that loads its XAML and sets its DataContext to the shared AnchorRecommendVm
 * singleton, so every instance shows the same view-model state.
 */
using Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend
{
    /// <summary>
    /// AnchorRecommendedGrid.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorRecommendedGrid : UserControl
    {
        public AnchorRecommendedGrid()
        {
            InitializeComponent();
            DataContext = AnchorRecommendVm.Instance;
        }
    }
}
