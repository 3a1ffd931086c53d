using System.Windows.Controls;
using Zenterix.WatchFrame.RankingView.ViewModel;

namespace Zenterix.WatchFrame.RankingView.win
{
    /// <summary>
    /// H5活动页的框架面板，放在浮动面板里
    /// </summary>
    public class WebViewFramePanel : UserControl
    {
        public void SetDataContext(ActivityDIYData diyData)
        {
            DataContext = diyData;
        }
    }
}
