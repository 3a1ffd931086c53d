/*
 * Values 0 to 2 match DownloadCommandType's Download, Pause and Cancel; Auto adds -1.
 */
namespace ShareGameCenterMsg.CrossMsg
{
    public enum GetGameCommand
    {
        Auto = -1,
        Get = 0,
        Pause = 1,
        Cancel = 2
    }
}
