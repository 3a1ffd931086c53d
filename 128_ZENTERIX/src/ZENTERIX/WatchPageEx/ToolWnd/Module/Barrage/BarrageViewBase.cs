using System.Windows;
using System.Windows.Controls;
using Zenterix.PlayerModel;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// The barrage layer under the mask: 168's BarrageViewer, which loads the barrage pane and
    /// takes the room's barrage pushes.
    /// </summary>
    public class BarrageViewBase : Grid
    {
        private readonly BarrageViewer _viewer = new BarrageViewer();

        public BarrageViewBase()
        {
            Children.Add(_viewer);
        }

        public void Clear()
        {
            _viewer.CleanBarrage();
        }

        public void DoBarrageVisible(bool bVisible)
        {
            Visibility = bVisible ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
