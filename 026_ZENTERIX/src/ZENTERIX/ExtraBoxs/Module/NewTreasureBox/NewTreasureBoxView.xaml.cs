/*
 * Code-behind for the treasure-box user control: loads its XAML content, then binds it to the
 * shared view-model singleton.
 */
using System.Windows.Controls;

namespace Zenterix.ExtraBoxs.Module.NewTreasureBox
{
    /// <summary>
    /// 过年的新宝箱
    /// </summary>
    public partial class NewTreasureBoxView : UserControl
    {
        public NewTreasureBoxView()
        {
            InitializeComponent();

            DataContext = NewTreasureBoxVm.Instance;
        }
    }
}
