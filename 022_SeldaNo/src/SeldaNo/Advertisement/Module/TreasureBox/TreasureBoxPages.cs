using System.Windows.Controls;

namespace SeldaNo.Advertisement.Module.TreasureBox
{
    // The treasure box window's parts, named in its XAML; only what the window reaches is here.

    /// <summary>The ad's detail card; the window slides its detailStack in and out.</summary>
    public class CardCtrl : UserControl
    {
        public StackPanel detailStack = new StackPanel();

        public CardCtrl()
        {
            Content = detailStack;
        }
    }

    /// <summary>The page shown when the ad video has finished.</summary>
    public class VideoFinishPage : UserControl
    {
        public TreasureBoxWnd _mainWindow;
    }

    /// <summary>The page that asks the viewer to stay before closing the ad.</summary>
    public class RetainPage : UserControl
    {
        public TreasureBoxWnd _mainWindow;
    }
}
