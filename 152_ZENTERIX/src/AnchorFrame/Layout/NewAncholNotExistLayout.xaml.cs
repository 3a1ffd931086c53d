/*
 * Code-behind for the NewAncholNotExistLayout view. Its constructor only loads the XAML and
 * enables layout rounding.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// NewAncholNotExistLayout.xaml 的交互逻辑
    /// </summary>
    public partial class NewAncholNotExistLayout
    {
        public NewAncholNotExistLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;
        }
    }
}
