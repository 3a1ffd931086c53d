/*
 * Plain user control whose only work is loading its XAML layout.
 */
using System.Windows.Controls;

namespace Zenterix.MatchModel
{
    public partial class MatchView : UserControl
    {
        public MatchView()
        {
            InitializeComponent();
        }
    }
}
