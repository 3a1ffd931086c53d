using System.Windows.Controls;

namespace CP.MainFrame
{
    /// <summary>
    /// The page area of DraviTec's main window. Its pages (game list, game detail, search) are
    /// not in the code, so it stays empty.
    /// </summary>
    public partial class FrameLayout : UserControl
    {
        public FrameLayout()
        {
            InitializeComponent();
        }
    }
}
