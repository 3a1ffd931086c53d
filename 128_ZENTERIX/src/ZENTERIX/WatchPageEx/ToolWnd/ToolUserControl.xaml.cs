using System.Windows.Controls;

namespace Zenterix.WatchPageEx.ToolWnd
{
    /// <summary>
    /// The layer the tool window lays over the video; the page's tool views are added to it.
    /// </summary>
    public partial class ToolUserControl : UserControl
    {
        public ToolUserControl()
        {
            InitializeComponent();
        }
    }
}
