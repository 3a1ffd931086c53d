using System.Windows.Controls;

namespace Zenterix.HistoryRecord
{
    /// <summary>
    /// The entry the title layout (172 ViewLayout) calls with the grid that holds the history button.
    /// </summary>
    public static class HistoryImpl
    {
        public static void CreateCtrlView(Panel parent)
        {
            parent.Children.Add(Impl.CreateCtrl());
        }
    }
}
