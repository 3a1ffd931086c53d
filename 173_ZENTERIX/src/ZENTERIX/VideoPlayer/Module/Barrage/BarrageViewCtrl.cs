using System.Windows.Controls;
using Zenterix.VideoPlayer.Module.Barrage.Sharder;

namespace Zenterix.VideoPlayer.Module.Barrage
{
    /// <summary>
    /// The barrage layer's content, shown in the layer's own window: the barrage itself (Ctrl).
    /// </summary>
    public class BarrageViewCtrl : UserControl
    {
        public FadeInWeightEffect _fadeEffect = new FadeInWeightEffect();

        public BarrageViewBase Ctrl { get; } = new BarrageViewBase();

        public BarrageViewCtrl()
        {
            Content = Ctrl;
        }
    }
}
