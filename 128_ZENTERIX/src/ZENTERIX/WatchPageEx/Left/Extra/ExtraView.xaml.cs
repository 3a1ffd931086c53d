using System.Windows.Controls;

namespace Zenterix.WatchPageEx.Left.Extra
{
    /// <summary>
    /// The strip under the player that ExtraVM fills with the plug-ins' entries: the boxes
    /// (column 0), the prop toolbar (column 1) and the revenue bar (column 2).
    /// </summary>
    public partial class ExtraView : UserControl
    {
        public static ExtraView Instance { get; private set; }

        public ExtraView()
        {
            InitializeComponent();
            Instance = this;
        }
    }
}
