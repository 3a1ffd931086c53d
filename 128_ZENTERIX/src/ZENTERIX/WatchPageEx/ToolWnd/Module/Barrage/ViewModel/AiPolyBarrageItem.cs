using System.Collections.Generic;
using System.Windows;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel
{
    /// <summary>
    /// One AI mask frame for the barrage: the frame's size and the contours of the figures in it.
    /// </summary>
    public class AiPolyBarrageItem
    {
        public double frame_width { get; set; }
        public double frame_height { get; set; }
        public List<AiPolyFigContour> fig_contours { get; set; } = new List<AiPolyFigContour>();
    }

    public class AiPolyFigContour
    {
        public List<Point> points { get; set; } = new List<Point>();
    }
}
