// Stand-in for Unosquare.FFME, the outside FFmpeg media element (no package serves it): loading
// FFmpeg checks its folder, and a MediaElement opens a source (raising MediaOpening with the source
// and no streams, then MediaOpened) and tracks its state and position, but decodes and draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Media;
using FFmpeg.AutoGen;
using Unosquare.FFME.ClosedCaptions;
using Unosquare.FFME.Common;

namespace FFmpeg.AutoGen
{
    [Flags]
    public enum FFmpegLoadMode
    {
        None = 0,
        FullFeatures = 0xFF
    }
}

namespace Unosquare.FFME.ClosedCaptions
{
    public enum CaptionsChannel
    {
        CCP = 0,
        CC1 = 1
    }
}

namespace Unosquare.FFME.Common
{
    public enum MediaPlaybackState
    {
        Manual,
        Play,
        Close,
        Pause,
        Stop
    }

    public class HardwareDeviceInfo
    {
        public AVHWDeviceType DeviceType { get; set; }
    }

    public class StreamInfo
    {
        public AVMediaType CodecType { get; set; }
        public string Language { get; set; }
        public double FPS { get; set; }
        public bool IsInterlaced { get; set; }
        public bool HasClosedCaptions { get; set; }
        public List<HardwareDeviceInfo> HardwareDevices { get; } = new List<HardwareDeviceInfo>();
    }

    public class MediaInfo
    {
        public string MediaSource { get; set; }
        public string Format { get; set; }
        public Dictionary<int, StreamInfo> Streams { get; } = new Dictionary<int, StreamInfo>();
    }

    public class MediaOptions
    {
        public TimeSpan SubtitlesDelay { get; set; }
        public bool IsTimeSyncDisabled { get; set; }
        public double MinimumPlaybackBufferPercent { get; set; }
        public string SubtitlesSource { get; set; }
        public StreamInfo SubtitleStream { get; set; }
        public StreamInfo AudioStream { get; set; }
        public StreamInfo VideoStream { get; set; }
        public HardwareDeviceInfo VideoHardwareDevice { get; set; }
        public string VideoFilter { get; set; }
    }

    public class MediaOpeningEventArgs : EventArgs
    {
        public MediaOpeningEventArgs(MediaInfo info, MediaOptions options)
        {
            Info = info;
            Options = options;
        }

        public MediaInfo Info { get; private set; }
        public MediaOptions Options { get; private set; }
    }

    public class MediaOpenedEventArgs : EventArgs
    {
        public MediaOpenedEventArgs(MediaInfo info)
        {
            Info = info;
        }

        public MediaInfo Info { get; private set; }
    }

    public class MediaFailedEventArgs : EventArgs
    {
        public MediaFailedEventArgs(Exception errorException)
        {
            ErrorException = errorException;
        }

        public Exception ErrorException { get; private set; }
    }

    public class MediaStateChangedEventArgs : EventArgs
    {
        public MediaStateChangedEventArgs(MediaPlaybackState oldState, MediaPlaybackState newState)
        {
            OldMediaState = oldState;
            MediaState = newState;
        }

        public MediaPlaybackState OldMediaState { get; private set; }
        public MediaPlaybackState MediaState { get; private set; }
    }
}

namespace Unosquare.FFME
{
    public static class Library
    {
        public static string FFmpegDirectory { get; set; }
        public static FFmpegLoadMode FFmpegLoadModeFlags { get; set; }
        public static bool EnableWpfMultiThreadedVideo { get; set; }
        public static bool IsInitialized { get; private set; }

        public static Task<bool> LoadFFmpegAsync()
        {
            IsInitialized = !string.IsNullOrEmpty(FFmpegDirectory) && Directory.Exists(FFmpegDirectory);
            return Task.FromResult(IsInitialized);
        }
    }

    public class RendererOptions
    {
        public bool AudioDisableSync { get; set; }
        public bool UseLegacyAudioOut { get; set; }
        public double VideoRefreshRateLimit { get; set; }
    }

    public class MediaElement : UserControl
    {
        private MediaPlaybackState _state = MediaPlaybackState.Close;

        public Stretch Stretch { get; set; }
        public MediaPlaybackState LoadedBehavior { get; set; }
        public MediaPlaybackState UnloadedBehavior { get; set; }
        public RendererOptions RendererOptions { get; } = new RendererOptions();
        public CaptionsChannel ClosedCaptionsChannel { get; set; }
        public TimeSpan? NaturalDuration { get; private set; }
        public TimeSpan Position { get; private set; }
        public Uri Source { get; private set; }

        public event EventHandler<MediaOpeningEventArgs> MediaOpening;
        public event EventHandler<MediaOpenedEventArgs> MediaOpened;
        public event EventHandler<MediaFailedEventArgs> MediaFailed;
        public event EventHandler<MediaStateChangedEventArgs> MediaStateChanged;

        public Task<bool> Open(Uri uri)
        {
            if (!Library.IsInitialized)
            {
                MediaFailed?.Invoke(this, new MediaFailedEventArgs(new InvalidOperationException("FFmpeg is not loaded")));
                return Task.FromResult(false);
            }
            Source = uri;
            Position = TimeSpan.Zero;
            NaturalDuration = null;
            var info = new MediaInfo { MediaSource = uri.ToString() };
            MediaOpening?.Invoke(this, new MediaOpeningEventArgs(info, new MediaOptions()));
            SetState(MediaPlaybackState.Stop);
            MediaOpened?.Invoke(this, new MediaOpenedEventArgs(info));
            return Task.FromResult(true);
        }

        public Task<bool> Play()
        {
            return SetState(Source == null ? _state : MediaPlaybackState.Play);
        }

        public Task<bool> Pause()
        {
            return SetState(MediaPlaybackState.Pause);
        }

        public Task<bool> Stop()
        {
            Position = TimeSpan.Zero;
            return SetState(MediaPlaybackState.Stop);
        }

        public Task<bool> Close()
        {
            Source = null;
            NaturalDuration = null;
            Position = TimeSpan.Zero;
            return SetState(MediaPlaybackState.Close);
        }

        public Task<bool> Seek(TimeSpan position)
        {
            if (Source == null)
            {
                return Task.FromResult(false);
            }
            Position = position;
            return Task.FromResult(true);
        }

        private Task<bool> SetState(MediaPlaybackState state)
        {
            if (state != _state)
            {
                var old = _state;
                _state = state;
                MediaStateChanged?.Invoke(this, new MediaStateChangedEventArgs(old, state));
            }
            return Task.FromResult(true);
        }
    }
}
