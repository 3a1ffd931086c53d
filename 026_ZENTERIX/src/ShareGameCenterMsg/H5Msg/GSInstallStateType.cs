/*
 * Install states, None 0 through InstallFailed 4, numbered by member order.
 */
namespace ShareGameCenterMsg.H5Msg
{
    public enum GSInstallStateType
    {
        None,
        NotInstalled,
        Installing,
        Installed,
        InstallFailed
    }
}
