/*
 * Singleton view model that holds the current AI barrage mask frame: its width and height plus a
 * list of contour polylines. UpdateAiBarrage marshals onto the UI thread and copies the frame
 * size. It resizes the attached AiBarrage view while that view is running, then replaces points
 * with the item's fig_contours. A null item only clears the contours.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel
{
    public class AiBarrageMaskVM : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// The default of 1 matches the 1×1 size that MaskStop gives the view before any frame
        /// arrives.
        /// </summary>
        private int _iFrameWidth = 1;
        public int iFrameWidth { get => _iFrameWidth; set => Set(ref _iFrameWidth, value); }

        private int _iFrameHeight = 1;
        public int iFrameHeight { get => _iFrameHeight; set => Set(ref _iFrameHeight, value); }

        WriteableBitmap _bitmpMask;
        public WriteableBitmap bitmpMask { get => _bitmpMask; set => Set(ref _bitmpMask, value); }

        /// <summary>
        /// Lazy creates the single instance on the first read of Instance.
        /// </summary>
        private static Lazy<AiBarrageMaskVM> lazyVM = new Lazy<AiBarrageMaskVM>(() => { return new AiBarrageMaskVM(); });

        public AiBarrageView AiBarrage;

        public static AiBarrageMaskVM Instance
        {
            get
            {
                return lazyVM.Value;
            }
        }

        public List<List<Point>> points;
        public AiBarrageMaskVM()
        {
            RefreshAiBarrageImage();
        }

        public void RefreshAiBarrageImage()
        {
            // A new list is made when points is null or holds entries, while an empty list is
            // kept, so the reference changes only when there is something to clear.
            if(points == null || points.Count>0)
            {
                points = new List<List<Point>>();
            }
        }

        public void UpdateAiBarrage(AiPolyBarrageItem item)
        {
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                if (item == null)
                {
                    RefreshAiBarrageImage();
                    return;
                }

                iFrameHeight = (int)item.frame_height;
                iFrameWidth = (int)item.frame_width;

                // The view is resized only while it runs, because MaskStart applies the stored
                // size itself when it starts.
                if (AiBarrage != null && AiBarrage.bRunning)
                {
                    AiBarrage.Width = iFrameWidth;
                    AiBarrage.Height = iFrameHeight;
                }

                RefreshAiBarrageImage();
                for (int idx = 0; idx < item.fig_contours.Count; ++idx)
                {
                    // Each contour's points list is added by reference, not copied.
                    points.Add(item.fig_contours[idx].points);
                }
            });
        }

    }
}
