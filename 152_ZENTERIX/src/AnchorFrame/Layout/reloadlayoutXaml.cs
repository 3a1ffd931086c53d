/*
 * Code-behind for a WPF user control that loads its markup-defined content, then turns on layout
 * rounding.
 */
namespace Zenterix.AnchorFrame.Layout {
    
    
    /// <summary>
    /// ReLoadLayout
    /// </summary>
    public partial class ReLoadLayout : System.Windows.Controls.UserControl {
        
        public ReLoadLayout() {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
