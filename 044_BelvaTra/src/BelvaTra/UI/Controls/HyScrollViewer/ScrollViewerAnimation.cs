using System.Windows.Controls;

namespace BelvaTra.UI.Controls.HyScrollViewer
{
    public class ScrollViewerAnimation : ScrollViewer
    {
    }
}
