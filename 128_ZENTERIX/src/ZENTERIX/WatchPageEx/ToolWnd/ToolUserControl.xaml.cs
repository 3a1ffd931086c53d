using System.Windows.Controls;
using Zenterix.WatchPageEx.ViewModel;

namespace Zenterix.WatchPageEx.ToolWnd
{
    /// <summary>
    /// The layer the tool window lays over the video: the barrage area (the line switching toast
    /// goes there) and the bottom control bar. WatchVM reaches it as toolUserControl.
    /// </summary>
    public partial class ToolUserControl : UserControl
    {
        public ToolUserControl()
        {
            InitializeComponent();
            WatchVM.Instance.toolUserControl = this;
        }
    }
}
