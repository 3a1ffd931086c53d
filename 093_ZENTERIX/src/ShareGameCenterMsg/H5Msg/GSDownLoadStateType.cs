/*
 * Codes 0 to 4; UserCanceled is kept separate from Failed.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSDownloadStateType
    {
        None = 0,
        Installing = 1,
        Installed = 2,
        Failed = 3,
        UserCanceled = 4,
    }
}
