using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// JiaoYouRootLayout.xaml 的交互逻辑
    /// </summary>
    public partial class JiaoYouRootLayout : UserControl
    {
        public JiaoYouRootLayout()
        {
            // Uses the same AnchorVM singleton as AnchorToolLayout, so both views share one state.
            DataContext = AnchorVM.Instance();
            InitializeComponent();
        }

    }
}
