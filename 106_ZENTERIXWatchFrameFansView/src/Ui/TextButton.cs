using System.Windows.Controls;

namespace Zenterix.WatchFrame.FansView.Ui
{
    // The pane's own button class its windows name; their looks come from the window styles.
    public class TextButton : Button
    {
    }
}
