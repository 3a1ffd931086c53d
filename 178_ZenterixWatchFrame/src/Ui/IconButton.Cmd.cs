using System.Windows;

namespace Zenterix.WatchFrame.Ui
{
    // The bus message an IconButton posts when released: its button type and its root element.
    public class ExecuteButtonCallBackCmd
    {
        public int ButtonType { get; set; }
        public FrameworkElement Root { get; set; }

        public ExecuteButtonCallBackCmd(int buttonType, FrameworkElement root)
        {
            ButtonType = buttonType;
            Root = root;
        }
    }

    public partial class IconButton
    {
        private int mButtonType;

        // The frame's windows take the release as a Click (ReportWindow, ShareCtrl, VideoControlLayout, FeedBackWnd).
        public event RoutedEventHandler Click;
    }
}
