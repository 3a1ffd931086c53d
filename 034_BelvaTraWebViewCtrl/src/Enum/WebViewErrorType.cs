/*
 * Failure categories carried by WebViewErrorEventArgs; Unknown is the default value.
 */
namespace BelvaTra.WebViewCtrl.Enum
{
    public enum WebViewErrorType
    {
        Unknown,
        LaunchProcessFailure,
        CreateWindowFailure,
        ProcessCrashed,
        GuiFailure,
    }
}
