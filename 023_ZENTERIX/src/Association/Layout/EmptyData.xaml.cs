/*
 * Only loads its XAML-defined content and turns on layout rounding; it holds no state or logic.
 */
using System.Windows.Controls;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// EmptyData.xaml 的交互逻辑
    /// </summary>
    public partial class EmptyData : UserControl
    {
        public EmptyData()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
