using System;
using System.Windows;
using System.Windows.Media;
using Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// The AI barrage mask: the figures' contours of AiBarrageMaskVM, drawn in the frame's size
    /// each frame while running (BarrageViewCtrl scales it over the barrage through a brush).
    /// </summary>
    public class AiBarrageView : FrameworkElement
    {
        public bool bRunning { get; private set; }

        public AiBarrageView()
        {
            AiBarrageMaskVM.Instance.AiBarrage = this;
        }

        public void StartAiBarrage()
        {
            if (bRunning)
                return;
            bRunning = true;
            CompositionTarget.Rendering += OnRendering;
        }

        public void StopAiBarrage()
        {
            bRunning = false;
            CompositionTarget.Rendering -= OnRendering;
            InvalidateVisual();
        }

        private void OnRendering(object sender, EventArgs e)
        {
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            if (!bRunning)
                return;
            foreach (var contour in AiBarrageMaskVM.Instance.points)
            {
                if (contour == null || contour.Count < 3)
                    continue;
                var geometry = new StreamGeometry();
                using (var ctx = geometry.Open())
                {
                    ctx.BeginFigure(contour[0], true, true);
                    ctx.PolyLineTo(contour.GetRange(1, contour.Count - 1), false, false);
                }
                dc.DrawGeometry(Brushes.Black, null, geometry);
            }
        }
    }
}
