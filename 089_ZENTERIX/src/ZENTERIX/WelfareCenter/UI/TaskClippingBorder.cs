/*
 * WPF Border that clips its content to a rectangle with square top corners and bottom corners
 * rounded at radius 4. The clip is applied only to the instance whose IndexPos equals the count of
 * WelfareVm.Instance.TaskItemInfoInRoom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalroLia.ViewModel;
namespace Zenterix.WelfareCenter.UI
{
    class TaskClippingBorder : Border
    {
        public int IndexPos
        {
            get { return (int)GetValue(IndexPosProperty); }
            set { SetValue(IndexPosProperty, value); }
        }
        // Using a DependencyProperty as the backing store for IndexPos.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IndexPosProperty =
            DependencyProperty.Register("IndexPos", typeof(int), typeof(TaskClippingBorder), new PropertyMetadata(0));
        /// <summary>
        /// The clip is built when IndexPos changes and rebuilt when the render size changes, using
        /// the ActualWidth and ActualHeight known at that moment.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // OnPropertyChanged fires for every dependency property, so only IndexPos changes go
            // on to the check; an exception is logged by its message and leaves the current Clip
            // untouched.
            if (e.Property == IndexPosProperty)
            {
                try
                {
                    // With 3 items, the border with IndexPos 3 is clipped and those with 0 to 2
                    // are not; a non-matching instance keeps any clip it already had.
                    if (WelfareVm.Instance.TaskItemInfoInRoom.Count == IndexPos)
                        UpdateClip();
                }
                catch (Exception ex)
                {
                    CalroLia.LogHelper.LogError(ex.Message);
                }
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            try
            {
                if (WelfareVm.Instance.TaskItemInfoInRoom.Count == IndexPos)
                    UpdateClip();
            }
            catch (Exception ex)
            {
                CalroLia.LogHelper.LogError(ex.Message);
            }
        }

        void UpdateClip()
        {
            // For width 100 and height 30, the path runs (0,0) to (100,0) to (100,26), curves via
            // (100,30) to (96,30), lines to (4,30), curves via (0,30) to (0,26), then closes back
            // to (0,0).
            var geo = new System.Windows.Media.StreamGeometry();

            using (System.Windows.Media.StreamGeometryContext ctx = geo.Open())
            {
                ctx.BeginFigure(new Point(0, 0), true, true);
                ctx.LineTo(new Point(this.ActualWidth, 0), true, false);
                ctx.LineTo(new Point(this.ActualWidth, this.ActualHeight - 4), true, false);
                ctx.QuadraticBezierTo(new Point(this.ActualWidth, this.ActualHeight), new Point(this.ActualWidth - 4, this.ActualHeight), true, false);
                ctx.LineTo(new Point(4, this.ActualHeight), true, false);
                ctx.QuadraticBezierTo(new Point(0, this.ActualHeight), new Point(0, this.ActualHeight - 4), true, false);
                ctx.Close();
            }
            // Freezing makes the geometry immutable before it is assigned as Clip.
            geo.Freeze();
            this.Clip = geo;
        }
    }
}
