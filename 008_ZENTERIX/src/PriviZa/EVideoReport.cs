/*
 * Video playback events to report, numbered 1 to 7 after None at 0.
 */
namespace PriviZa
{
    public enum EVideoReport
    {
        None = 0,
        VideoStart = 1,
        VideoPause = 2,
        VideoContinue = 3,
        VideoExit = 4,
        VideoFinish = 5,
        VideoClick = 6,
        VideoHover = 7,
    }
}
