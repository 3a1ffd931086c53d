using System.Windows;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// The player bars' shared placement of the volume toast.
    /// </summary>
    public static class VideoControlBar
    {
        /// <summary>
        /// The toast opens from the middle of the player's window, given relative to the volume
        /// button it is placed against.
        /// </summary>
        public static Rect GetVolumeToastPopUptPlacementRectangle(Window window, FrameworkElement target)
        {
            var center = window.TranslatePoint(new Point(window.ActualWidth / 2, window.ActualHeight / 2), target);
            return new Rect(center, new Size(0, 0));
        }
    }
}
