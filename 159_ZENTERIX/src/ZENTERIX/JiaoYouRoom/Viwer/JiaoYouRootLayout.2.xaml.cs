/*
 * The root layout control. Its DataContext is set to the AnchorVM singleton before
 * InitializeComponent, so XAML bindings resolve against it from the start.
 */
using Zenterix.JiaoYouRoom.ViewModel;
using System.Windows.Controls;

namespace Zenterix.JiaoYouRoom.Viwer
{
    public partial class JiaoYouRootLayout : UserControl
    {
        public JiaoYouRootLayout()
        {
            this.DataContext = AnchorVM.Instance();
            this.InitializeComponent();
        }
    }
}
