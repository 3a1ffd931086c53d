/*
 * Draws a ring-shaped progress indicator by hand in OnRender. Five dependency properties set the
 * fill behind the control, the track brush, the progress brush, the stroke thickness and the
 * progress value in percent. A change to any of them invalidates the visual so the ring is
 * redrawn. Each render paints the background rectangle, a nearly full track arc, and a
 * round-capped progress arc running clockwise from the top, fitted to the shorter side and centred
 * on the longer one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Zenterix.GameService.TitleBarEntry.Controls
{
    public partial class CircularProgress : UserControl
    {
        /// <summary>
        /// Progress is a percentage, and values above 99 are drawn as 99.
        /// </summary>
        public static readonly DependencyProperty ProgressProperty =
            DependencyProperty.Register("Progress", typeof(double), typeof(CircularProgress), new FrameworkPropertyMetadata((double)0, PropertyCallback));
        public static readonly DependencyProperty PenThickProperty =
            DependencyProperty.Register("PenThick", typeof(double), typeof(CircularProgress), new FrameworkPropertyMetadata((double)0, PropertyCallback));
        public static readonly DependencyProperty ProgressBgColorProperty =
            DependencyProperty.Register("ProgressBgColor", typeof(Brush), typeof(CircularProgress), new FrameworkPropertyMetadata(Brushes.Black, PropertyCallback));
        public static readonly DependencyProperty ProgressColorProperty =
            DependencyProperty.Register("ProgressColor", typeof(Brush), typeof(CircularProgress), new FrameworkPropertyMetadata(Brushes.Black, PropertyCallback));
        public static readonly DependencyProperty BgColorProperty =
            DependencyProperty.Register("BgColor", typeof(Brush), typeof(CircularProgress), new FrameworkPropertyMetadata(Brushes.Transparent, PropertyCallback));
        public double Progress
        {
            get { return (double)this.GetValue(ProgressProperty); }
            set { this.SetValue(ProgressProperty, value); }
        }
        public double PenThick
        {
            get { return (double)this.GetValue(PenThickProperty); }
            set { this.SetValue(PenThickProperty, value); }
        }
        public Brush ProgressBgColor
        {
            get { return (Brush)GetValue(ProgressBgColorProperty); }
            set { SetValue(ProgressBgColorProperty, value); }
        }
        public Brush ProgressColor
        {
            get { return (Brush)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }
        public Brush BgColor
        {
            get { return (Brush)GetValue(BgColorProperty); }
            set { SetValue(BgColorProperty, value); }
        }
        public CircularProgress() : base()
        {
            // Layout rounding snaps the control to whole device pixels, which keeps the ring edges
            // sharp.
            this.UseLayoutRounding = true;
        }

        private static void PropertyCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // All five properties share this callback, and InvalidateVisual queues a new OnRender.
            // Any exception, for example when d is not a CircularProgress, is swallowed.
            try
            {
                (d as CircularProgress).InvalidateVisual();
            }
            catch { }
        }
        private PathGeometry DrawArcSegment(double angle1, double angle2, double r, Point offset)
        {
            // Angles are in degrees, with 0 at the top and increasing clockwise. Adding 90 and
            // using r - r·cos and r - r·sin maps 0 to (r, 0), 90 to (2r, r) and 180 to (r, 2r),
            // each shifted by offset.
            double a1 = (angle1 + 90) * Math.PI / 180;
            double a2 = (angle2 + 90) * Math.PI / 180;
            Point p1 = new Point(r - r * Math.Cos(a1) + offset.X, r - r * Math.Sin(a1) + offset.Y);
            Point p2 = new Point(r - r * Math.Cos(a2) + offset.X, r - r * Math.Sin(a2) + offset.Y);
            
            PathFigure myPathFigure = new PathFigure() { StartPoint = p1, IsClosed = false, IsFilled = false };
            // Two end points fit two different arcs, so IsLargeArc selects the longer one once the
            // sweep passes 180 degrees. Together with Clockwise, this makes the arc follow
            // increasing angles.
            ArcSegment arcSegment1 = new ArcSegment() { IsLargeArc = angle2 - angle1 > 180, SweepDirection = SweepDirection.Clockwise, Size = new Size(r, r), Point = p2 };
            myPathFigure.Segments.Add(arcSegment1);
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(myPathFigure);
            return pathGeometry;
        }
        protected override void OnRender(DrawingContext dc)
        {
            try
            { 
                base.OnRender(dc);
                dc.DrawRectangle(BgColor, null, new Rect(0, 0, ActualWidth, ActualHeight));
                Pen selectedPen = new Pen(ProgressColor, PenThick);
                Pen unSelectedPen = new Pen(ProgressBgColor, PenThick);
                selectedPen.StartLineCap = PenLineCap.Round;
                selectedPen.EndLineCap = PenLineCap.Round;
                
                // The offset adds PenThick on both axes and the radius subtracts it, keeping the
                // stroke inside the control. Example: a control 60 wide and 40 high with PenThick
                // 4 gives radius 16 and offset (14, 4). The circle then spans x 14 to 46 and y 4
                // to 36, centred horizontally.
                Point offset = new Point(PenThick, PenThick);
                Double radius = 0;
                if (this.ActualWidth > this.ActualHeight)
                {
                    radius = this.ActualHeight * 0.5 - PenThick;
                    offset.X += (ActualWidth - ActualHeight) * 0.5;
                }
                else
                {
                    radius = this.ActualWidth * 0.5 - PenThick;
                    offset.Y += (ActualHeight - ActualWidth) * 0.5;
                }
                // The track stops at 359 degrees because WPF draws nothing for an arc whose start
                // and end points coincide, which a full 360 would produce.
                PathGeometry unSelectedPg = DrawArcSegment(0, 359, radius, offset);
                double progress = Progress;
                // The same limit applies here: 99 percent is 356.4 degrees, while 100 would make
                // the end points coincide and the arc disappear.
                if (progress > 99)
                {
                    progress = 99;
                }
                PathGeometry selectedPg = DrawArcSegment(0, progress * 0.01 * 360, radius, offset);
                // The track is drawn first, so the progress arc and its round caps paint over it.
                dc.DrawGeometry(null, unSelectedPen, unSelectedPg);
                dc.DrawGeometry(null, selectedPen, selectedPg);
            }
            catch { }
        }
    }
}
