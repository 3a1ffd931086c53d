using System.Windows;
using System.Windows.Controls;
using Zenterix.WatchPageEx.ToolWnd.Module.Report;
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

        private void ReportBtn_Click(object sender, RoutedEventArgs e)
        {
            ReportManager.Instance.ShowReportWnd();
        }
    }
}
