using System;
using System.Windows;
using System.Windows.Media;

namespace Zenterix.HomePage2.View
{
    /// <summary>
    /// The window the player process draws the first card's live video into (its handle is handed to
    /// ProcessManager.hClientWnd). It has no frame and lies over the entry's first card.
    /// </summary>
    public class VideoWindow : Window
    {
        private EntryLayout entry;

        public VideoWindow()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            Background = Brushes.Black;
        }

        public void InitByEntry(EntryLayout entryLayout)
        {
            entry = entryLayout;
            Owner = Window.GetWindow(entryLayout);
            entry.gdFirstCard.SizeChanged += (s, e) => UpdatePosition();
            if (Owner != null)
            {
                Owner.LocationChanged += (s, e) => UpdatePosition();
            }
            Show();
            UpdatePosition();
        }

        public void OnEntryViewScrollOffsetChange(double dOffset)
        {
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            try
            {
                if (entry == null || !entry.gdFirstCard.IsVisible)
                {
                    return;
                }
                // PointToScreen gives device pixels; Left and Top are device-independent units.
                Point pt = entry.gdFirstCard.PointToScreen(new Point(0, 0));
                PresentationSource source = PresentationSource.FromVisual(entry.gdFirstCard);
                if (source?.CompositionTarget != null)
                {
                    pt = source.CompositionTarget.TransformFromDevice.Transform(pt);
                }
                Left = pt.X;
                Top = pt.Y;
                Width = entry.gdFirstCard.ActualWidth;
                Height = entry.gdFirstCard.ActualHeight;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
