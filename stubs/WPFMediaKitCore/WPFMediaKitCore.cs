// Stand-in for WPFMediaKitCore, the outside DirectShow player library (no package serves it): with no
// DirectShow here, no LAV splitter is found, and a MediaUriElement keeps its source and position but
// draws nothing and reports no media.
using System;
using System.Windows;
using System.Windows.Controls;

namespace WPFMediaKitCore.DirectShow.MediaPlayers
{
    public enum VideoRendererType
    {
        VideoMixingRenderer9,
        EnhancedVideoRenderer
    }

    public class MediaFailedEventArgs : EventArgs
    {
        public MediaFailedEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; private set; }

        public Exception Exception { get; private set; }
    }

    public static class MediaUriPlayer
    {
        /// <summary>Whether the LAV splitter DirectShow filter is registered; DirectShow is not here.</summary>
        public static bool CheckSplitter()
        {
            return false;
        }
    }
}

namespace WPFMediaKitCore.DirectShow.Controls
{
    using WPFMediaKitCore.DirectShow.MediaPlayers;

    public class MediaUriElement : Control
    {
        private Uri _source;

        public VideoRendererType VideoRenderer { get; set; }

        /// <summary>Position and duration in 100-nanosecond units.</summary>
        public long MediaPosition { get; set; }

        public long MediaDuration { get; private set; }

        public Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                MediaPosition = 0;
                MediaDuration = 0;
            }
        }

        public event RoutedEventHandler MediaOpened;
        public event RoutedEventHandler MediaEnded;
        public event EventHandler<MediaFailedEventArgs> MediaFailed;

        public void Play()
        {
            if (_source == null)
            {
                return;
            }
            MediaFailed?.Invoke(this, new MediaFailedEventArgs("DirectShow is not available", null));
        }

        public void Pause()
        {
        }

        public void Stop()
        {
            MediaPosition = 0;
        }
    }
}
