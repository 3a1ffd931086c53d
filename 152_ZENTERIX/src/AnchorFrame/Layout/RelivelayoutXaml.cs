/*
 * Code-behind for a WPF user control that loads its markup-defined content, then turns on layout
 * rounding.
 */
namespace Zenterix.AnchorFrame.Layout {
    
    
    /// <summary>
    /// ReLiveLayout
    /// </summary>
    public partial class ReLiveLayout : System.Windows.Controls.UserControl {
        
        public ReLiveLayout() {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
