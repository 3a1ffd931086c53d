/*
 * App lifecycle states numbered 0 to 13, from None through Reserved, in the same order as
 * GameState.
 */
namespace ShareGameCenterMsg
{
	public enum AppStateEnum
	{
		None,
		Downloading,
		Paused,
		Downloaded,
		Installing,
		DownloadError,
		InstallError,
		Installed,
		Launching,
		Running,
		Uninstalling,
		NeedUpdate,
		Reserve,
		Reserved
	}
}
