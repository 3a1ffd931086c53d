/*
 * A custom-drawn circular progress ring takes its look from four dependency properties: Progress,
 * pen thickness, ring brush and background brush. Each property uses the same change callback,
 * which invalidates the visual, so any change triggers OnRender. OnRender fills the background and
 * takes the radius from the smaller side, shifting the ring along the longer side. It then draws a
 * clockwise arc from the top whose sweep is Progress percent of a full turn, or a full ellipse
 * once Progress reaches 100. Drawing errors are swallowed, so a bad value leaves the control
 * undrawn rather than throwing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoTec.MiniProgram.Layout
{
    /// <summary>
    /// RoundProgress.xaml 的交互逻辑
    /// </summary>
    public partial class RoundProgress : UserControl
    {
        #region DependencyProperty

        /// <summary>
        /// A percentage: 0 draws nothing visible, 25 sweeps a quarter turn, and 100 or more draws
        /// the whole ring.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(Double), typeof(RoundProgress), new FrameworkPropertyMetadata
            (0.0, new PropertyChangedCallback(PropertyCallback)));

        /// <summary>
        /// Sets the stroke width and also shrinks the radius, since OnRender subtracts it from half
        /// the smaller side.
        /// </summary>
        public static readonly DependencyProperty PenThickProperty = DependencyProperty.Register("PenThick", typeof(Double), typeof(RoundProgress), new FrameworkPropertyMetadata
        (0.0, new PropertyChangedCallback(PropertyCallback)));

        public static readonly DependencyProperty ProgressColorProperty = DependencyProperty.Register("ProgressColor", typeof(Brush), typeof(RoundProgress), new FrameworkPropertyMetadata
        (Brushes.Black, new PropertyChangedCallback(PropertyCallback)));

        public static readonly DependencyProperty BgColorProperty = DependencyProperty.Register("BgColor", typeof(Brush), typeof(RoundProgress), new FrameworkPropertyMetadata
        (Brushes.Transparent, new PropertyChangedCallback(PropertyCallback)));

        #endregion DependencyProperty


        #region Properties

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public double PenThick
        {
            get => (double)GetValue(PenThickProperty);
            set => SetValue(PenThickProperty, value);
        }

        public Brush ProgressColor
        {
            get => (Brush)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        public Brush BgColor
        {
            get => (Brush)GetValue(BgColorProperty);
            set => SetValue(BgColorProperty, value);
        }

        #endregion Properties


        public RoundProgress()
        {
            UseLayoutRounding = true;
        }


        /// <summary>
        /// Any exception, including one from the cast when d is not a RoundProgress, is swallowed.
        /// </summary>
        private static void PropertyCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                (d as RoundProgress).InvalidateVisual();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Angles are in degrees, with 0 at the top, growing clockwise. Adding 90 and using r −
        /// r·cos and r − r·sin maps 0 to (r, 0) at the top and 90 to (2r, r) at the right. For
        /// both, offset is added.
        /// </summary>
        private PathGeometry DrawArcSegment(double angle1, double angle2, double r, Point offset)
        {
            double ang1 = (angle1 + 90) * Math.PI / 180.0;
            double ang2 = (angle2 + 90) * Math.PI / 180.0;

            Point pointStart = new Point(r - r * Math.Cos(ang1) + offset.X, r - r * Math.Sin(ang1) + offset.Y);
            Point pointEnd = new Point(r - r * Math.Cos(ang2) + offset.X, r - r * Math.Sin(ang2) + offset.Y);

            PathFigure pathFigure = new PathFigure()
            {
                StartPoint = pointStart,
                IsClosed = false,
                IsFilled = false,
            };

            ArcSegment arcSegment = new ArcSegment()
            {
                IsLargeArc = (angle2 - angle1) > 180.0,
                SweepDirection = SweepDirection.Clockwise,
                Size = new Size(r, r),
                Point = pointEnd
            };

            pathFigure.Segments.Add(arcSegment);
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pathFigure);
            return pathGeometry;
        }

        protected override void OnRender(DrawingContext dc)
        {
            try
            {
                base.OnRender(dc);

                // The background fills the whole control, not just the ring's square.
                dc.DrawRectangle(BgColor, null, new Rect(0, 0, ActualWidth, ActualHeight));

                Pen pen = new Pen(ProgressColor, PenThick);
                pen.StartLineCap = PenLineCap.Round;
                pen.EndLineCap = PenLineCap.Round;

                // Half the pen is added to the offset so the stroke's outer half is not cut off at
                // the edge.
                Point offset = new Point(PenThick * 0.5, PenThick * 0.5);
                double r = 0;
                if (ActualWidth > ActualHeight)
                {
                    // Example: 100×60 with PenThick 4 gives r = 26 and offset (22, 2), so the
                    // ring's center is at (48, 28).
                    r = ActualHeight * 0.5 - PenThick;
                    offset.X += (ActualWidth - ActualHeight) * 0.5;
                }
                else
                {
                    r = ActualWidth * 0.5 - PenThick;
                    offset.Y += (ActualHeight - ActualWidth) * 0.5;
                }

                // At exactly 100% the start and end points coincide and WPF draws no arc, so a
                // full ring is drawn as an ellipse instead.
                if (Progress >= 100)
                {
                    dc.DrawEllipse(null, pen, new Point(offset.X + r, offset.Y + r), r, r);
                }
                else
                {
                    // Progress is converted to degrees; for example, 40 becomes 144, an arc from
                    // the top clockwise to just past the lower right.
                    PathGeometry pathGeometry = DrawArcSegment(0, Progress * 0.01 * 360, r, offset);
                    dc.DrawGeometry(null, pen, pathGeometry);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
