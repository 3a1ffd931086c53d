using System.Windows.Controls;
using Zenterix.PKPanel.ViewModel;

namespace Zenterix.PKPanel.UI
{
    /// <summary>
    /// The shared PK bar: team names and scores, the stage header, the countdown and its last
    /// ten seconds.
    /// </summary>
    public partial class PKControl : UserControl
    {
        public PKControl()
        {
            InitializeComponent();
            DataContext = PKViewModel.Instance();
            PKViewModel.Instance().numAnimationCtrl = NumAnim;
        }
    }
}
