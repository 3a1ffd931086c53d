/*
 * User control whose code only loads its XAML and enables layout rounding, snapping edges to
 * device pixels.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace ZENROLIX.View
{
    public partial class UnselectedView : UserControl
    {
        public UnselectedView()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
