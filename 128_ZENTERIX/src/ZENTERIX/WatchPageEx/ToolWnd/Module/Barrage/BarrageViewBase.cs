using System.Windows;
using System.Windows.Controls;
using BelvaTra.Net;
using Zenterix.PlayerModel;
using Zenterix.PlayerModel.ViewModel;
using Zenterix.WatchPageEx.ViewModel;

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
            VideoVM.Instance().iVideoDecoderMode = (int)WatchVM.Instance.iVideoDecoderMode;
            // The pushes the barrage shows (messages, TV barrage), while the page is in a room.
            NetService.Instance.RegisterSignal(1400, data => _viewer.DoPush(1400, data), () => WatchVM.Instance.bWatch);
            NetService.Instance.RegisterSignal(6298, data => _viewer.DoPush(6298, data), () => WatchVM.Instance.bWatch);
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
