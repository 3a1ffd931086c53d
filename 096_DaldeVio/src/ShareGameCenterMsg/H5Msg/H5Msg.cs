/*
 * State and operation enums for install, download and launch messages. Each starts at None = 0, so
 * an unset field reads None.
 */
namespace ShareGameCenterMsg.H5Msg
{
	public enum GSDownloadStateType
	{
		None,
		Installing,
		Installed,
		Failed,
		UserCanceled
	}
	public enum GSInstallStateType
	{
		None,
		NotInstalled,
		Installing,
		Installed,
		InstallFailed
	}
	public enum GSLaunchStateType
	{
		None,
		Launching,
		Launched,
		Failed,
		AppNotFound
	}
	public enum GSOperateType
	{
		None,
		InstallState,
		DownloadApp,
		LaunchApp,
		LaunchPcGame
	}
	public enum PCGameLaunchResultEnum
	{
		/// <summary>
		/// Values run 0 to 3, with NotInstalled at 1, LaunchSuccessful at 2 and LaunchFailed at 3.
		/// </summary>
		None,
		NotInstalled,
		LaunchSuccessful,
		LaunchFailed
	}
}
