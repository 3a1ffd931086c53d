/*
 * Binds the control to the shared view model singleton and registers itself there so plugins can
 * insert children.
 */
using System.Windows.Controls;

namespace Zenterix.WatchPage.Module.AExtra {
    /// <summary>
    /// ExtraEntry.xaml 的交互逻辑
    /// </summary>
    public partial class ExtraEntry : UserControl {
        public ExtraEntry() {
            InitializeComponent();
            DataContext = ExtraEntryVM.Instance;
            ExtraEntryVM.Instance.ExtraEntryInst = this;
        }
    }
}
