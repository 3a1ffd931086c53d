/*
 * Launch states, None 0 through AppNotFound 4, numbered by member order.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSLaunchStateType
    {
        None,
        Launching,
        Launched,
        Failed,
        AppNotFound
    }
}
