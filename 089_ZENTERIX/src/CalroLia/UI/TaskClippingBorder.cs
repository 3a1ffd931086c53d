/*
 * Border that clips itself to a shape with a square top and rounded bottom corners, but only when
 * IndexPos equals the count of WelfareVm's TaskItemInfoInRoom collection. An IndexPos change and a
 * resize both re-check that condition and call UpdateClip, which builds the shape from the current
 * ActualWidth and ActualHeight. Any exception during the check or the build is logged by its
 * message and swallowed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CalroLia.UI
{
    class TaskClippingBorder : Border
    {
        public static readonly DependencyProperty IndexPosProperty = DependencyProperty.Register(
            nameof(IndexPos), typeof(int), typeof(TaskClippingBorder), new PropertyMetadata(0));

        public int IndexPos
        {
            get => ((int) GetValue(IndexPosProperty));
            set => SetValue(IndexPosProperty, value);
        }

        /// <summary>
        /// The clip is built when IndexPos changes and rebuilt whenever the render size changes.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IndexPosProperty)
            {
                try
                {
                    // If IndexPos is set before the first layout, ActualWidth and ActualHeight are
                    // still 0, so the resulting clip is empty until the resize path rebuilds it.
                    if (ViewModel.WelfareVm.Instance.TaskItemInfoInRoom.Count == IndexPos)
                    {
                        UpdateClip();
                    }
                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.Message);
                }
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            try
            {
                // When the count does not match, the existing Clip is left unchanged.
                if (ViewModel.WelfareVm.Instance.TaskItemInfoInRoom.Count == IndexPos)
                {
                    UpdateClip();
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void UpdateClip()
        {
            var geometry = new StreamGeometry();
            using (var context = geometry.Open())
            {
                context.BeginFigure(new Point(0, 0), true, true);
                context.LineTo(new Point(ActualWidth, 0), true, false);
                context.LineTo(new Point(ActualWidth, ActualHeight - 4), true, false);
                // Bottom corners are rounded with radius 4. For a 100 by 40 border the outline
                // runs (0,0), (100,0), (100,36), curves through control point (100,40) to (96,40),
                // runs to (4,40), then curves through (0,40) to (0,36) and closes.
                context.QuadraticBezierTo(new Point(ActualWidth, ActualHeight), new Point(ActualWidth - 4,
                    ActualHeight), true, false);

                context.LineTo(new Point(4, ActualHeight), true, false);
                context.QuadraticBezierTo(new Point(0, ActualHeight), new Point(0, ActualHeight - 4), true,
                    false);

                context.Close();
            }

            // Freezing makes the geometry read-only, so WPF does not need to track changes to it.
            geometry.Freeze();

            this.Clip = geometry;
        }
    }
}
