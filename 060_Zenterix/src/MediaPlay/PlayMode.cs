namespace Zenterix.MediaPlay
{
    /// <summary>
    /// The player engine app_config.json's SplitterMode names: the system MediaElement, LAV
    /// (DirectShow) or FFmpeg (FFME); GetPlayMode compares against these numbers.
    /// </summary>
    public enum PlayMode
    {
        SOFTWARE = 0,
        LAV = 1,
        FFMPEG = 2
    }
}
