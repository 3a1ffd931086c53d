using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Zenterix.ReplayBar.Model;
using Zenterix.ReplayBar.ViewModel;

namespace Zenterix.ReplayBar
{
    /// <summary>
    /// The replay bar the players place over their tool bar (168's VideoToolBar, 173's ReplayControl):
    /// the points ReplayVM reports are drawn along the live's timeline. Its skin is not in the code.
    /// </summary>
    public class ReplayBar : Grid
    {
        private readonly Canvas pointCanvas = new Canvas();
        private List<ReplayPointInfo> points = new List<ReplayPointInfo>();
        private long lStart;
        private long lEnd;

        public ReplayBar()
        {
            Children.Add(pointCanvas);
            DataContext = ReplayVM.Instance();
            Loaded += (s, e) => ReplayVM.Instance().UpdatePosAction = OnUpdatePos;
            SizeChanged += (s, e) => DrawPoints();
        }

        private void OnUpdatePos(List<ReplayPointInfo> vPoint, long lStartTime, long lEndTime)
        {
            Dispatcher.Invoke(() =>
            {
                points = vPoint ?? new List<ReplayPointInfo>();
                lStart = lStartTime;
                lEnd = lEndTime;
                DrawPoints();
            });
        }

        private void DrawPoints()
        {
            pointCanvas.Children.Clear();
            if (lEnd <= lStart)
            {
                return;
            }
            foreach (ReplayPointInfo point in points)
            {
                Ellipse dot = new Ellipse { Width = 6, Height = 6, Fill = Brushes.White };
                Canvas.SetLeft(dot, ActualWidth * (point.lTimeTick - lStart) / (lEnd - lStart) - 3);
                pointCanvas.Children.Add(dot);
            }
        }
    }
}
