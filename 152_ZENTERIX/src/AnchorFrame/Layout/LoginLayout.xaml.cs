/*
 * Code-behind for the login view. The constructor loads its XAML and enables layout rounding, with
 * no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AnchorFrame.Layout
{
    /// <summary>
    /// LoginLayout.xaml 的交互逻辑
    /// </summary>
    public partial class LoginLayout
    {
        public LoginLayout()
        {
            this.InitializeComponent();

            this.UseLayoutRounding = true;
        }
    }
}
