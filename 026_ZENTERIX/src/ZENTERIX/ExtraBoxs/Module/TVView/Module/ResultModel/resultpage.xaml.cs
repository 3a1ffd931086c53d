/*
 * Result page that binds to the shared TVViewModel singleton and keeps it in a field.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.ResultModel
{
    /// <summary>
    /// ResultPage.xaml 的交互逻辑
    /// </summary>
    public partial class ResultPage : UserControl
    {
        TVViewModel vm;
        public ResultPage()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;
        }
    }
}
