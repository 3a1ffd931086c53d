using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.AnchorPanel
{
    /// <summary>The multi-view anchor list: a click switches the main view, or picks in edit mode.</summary>
    public partial class AnchorPanel : UserControl
    {
        private readonly AnchorPanelVM vm_;

        public AnchorPanel()
        {
            InitializeComponent();
            DataContext = vm_ = new AnchorPanelVM(this);
        }

        private void OnClickEdit(object sender, RoutedEventArgs e)
        {
            vm_.OnEnterEdit();
        }

        private void OnClickCancelEdit(object sender, RoutedEventArgs e)
        {
            vm_.CancelEdit();
        }
    }
}
