/*
 * Only loads its XAML-defined content and turns on layout rounding so it draws on whole device
 * pixels; it has no other logic.
 */
using System.Windows.Controls;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// CreateGuildSuccLayout.xaml 的交互逻辑
    /// </summary>
    public partial class CreateGuildSuccLayout : UserControl
    {
        public CreateGuildSuccLayout()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }

    }
}
